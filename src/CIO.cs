using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Text;


namespace LANNOTRA
{
    public class CModule
    {
        public string ID = string.Empty;    //PIR130 / PIR230
    }

    //The module's port: a serial port's BaseStream, or a TcpClient's stream for a serial device server
    public class CIO
    {
        public CModule module = new CModule();
        /// <summary>
        /// Any value of 1 or more selects Modbus
        /// </summary>
        public short useProtocol = 0;       //0: DCON, 1: Modbus RTU
        /// <summary>
        /// DCON sends it as two hex digits and Modbus as one byte, so it must be 0-255
        /// </summary>
        public short address = 1;
        public Stream port;
        /// <summary>
        /// The timeout applies to each byte read, so a reply that arrives slowly can take longer in
        /// all
        /// </summary>
        public int timeout = 500;           //ms

        public CIO(Stream port, string moduleID, short address, short protocol)
        {
            this.port = port;
            this.module.ID = moduleID;
            this.address = address;
            this.useProtocol = protocol;
        }

        //DCON: sends lead + AA + command + CR; data is the reply after "!AA" or ">"
        //0: valid reply, -1: no reply, 1: invalid reply ("?AA")
        public short SendDCON(ref CmdDebug cmd, char lead, string command, out string data)
        {
            data = null;
            // e.g. address 1 gives "01" and 255 gives "FF"
            string aa = address.ToString("X2");
            cmd.Command = lead + aa + command;
            // A DCON reply is complete at its CR
            byte[] reply = Exchange(ref cmd, Encoding.ASCII.GetBytes(cmd.Command + "\r"), r => r[r.Count - 1] == '\r');
            if (reply == null)
                return -1;

            // Reply keeps everything except the trailing CR
            cmd.Reply = Encoding.ASCII.GetString(reply, 0, reply.Length - 1);
            // A ">" reply carries no address; a "!" reply must name this module's address;
            // anything else, such as "?AA", is invalid
            if (cmd.Reply.StartsWith(">"))
                data = cmd.Reply.Substring(1);
            else if (cmd.Reply.StartsWith("!" + aa))
                data = cmd.Reply.Substring(3);
            else
                return 1;
            return 0;
        }

        //Modbus RTU: reads count items (0x02, 0x03, 0x04) or writes value (0x05, 0x06) at register of the module;
        //result: the bits (0x02) or the signed first register (0x03, 0x04)
        //0: valid reply, -1: no reply or a bad frame, else the exception code
        public short SendModbus(ref CmdDebug cmd, byte function, int register, int value, out short result)
        {
            // Address, function, then register and value big-endian, then the CRC; for reads the
            // value is the count, e.g. 01 03 00 01 00 01 plus CRC
            byte[] request = { (byte)address, function, (byte)(register >> 8), (byte)register, (byte)(value >> 8), (byte)value, 0, 0 };
            ushort crc = PIRModbus.CRC16(request, 6);
            // The CRC is sent low byte first
            request[6] = (byte)crc;
            request[7] = (byte)(crc >> 8);
            cmd.Command = BitConverter.ToString(request);
            result = 0;
            // Three bytes are needed to decide the length: an exception reply is 5 bytes, a read
            // reply 5 plus its byte count, a write echo 8
            byte[] reply = Exchange(ref cmd, request, r => r.Count >= (r.Count < 3 ? 3 : r[1] > 0x80 ? 5 : function <= 4 ? 5 + r[2] : 8));
            if (reply == null)
                return -1;

            cmd.Reply = BitConverter.ToString(reply);
            // A frame with its own CRC appended checks to 0
            if (reply[0] != address || (reply[1] & 0x7F) != function || PIRModbus.CRC16(reply, reply.Length) != 0)
                return -1;
            // Exception codes start at 1, so they never read as success
            if (reply[1] > 0x80)
                return reply[2];
            // Only the first data byte is kept, so at most 8 inputs; registers are signed, e.g. FF
            // 38 gives -200
            if (function == 2)
                result = reply[3];
            else if (function <= 4)
                result = (short)(reply[3] << 8 | reply[4]);
            return 0;
        }

        //Hex digits of a reply, from start on
        public static bool ParseHex(string data, int start, int length, ref short value)
        {
            // Length is checked first so Substring never throws on a short reply
            return data.Length >= start + length && short.TryParse(data.Substring(start, length), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out value);
        }

        //Writes the request, reads the reply until complete, within the timeout for each byte; null when none
        private byte[] Exchange(ref CmdDebug cmd, byte[] request, Func<List<byte>, bool> complete)
        {
            List<byte> reply = new List<byte>();
            Stopwatch sw = Stopwatch.StartNew();
            try
            {
                // Set on every exchange so a changed timeout applies to the next one
                port.ReadTimeout = timeout;
                port.Write(request, 0, request.Length);
                do
                {
                    // -1 means the stream ended, e.g. a closed TCP connection
                    int b = port.ReadByte();
                    if (b < 0)
                        return null;
                    reply.Add((byte)b);
                } while (!complete(reply));
                return reply.ToArray();
            }
            catch (Exception e) when (e is IOException || e is TimeoutException)
            {
                // A serial port signals a timeout with TimeoutException and a network stream with
                // IOException; other exceptions propagate
                return null;
            }
            finally
            {
                // Time is set on every path, including when no reply came
                cmd.Time = sw.ElapsedMilliseconds;
            }
        }
    }
}
