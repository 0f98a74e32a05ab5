//Stand-in for one ICP DAS PIR-130 / PIR-230 module, which can't be had here (a device, not this project's code).
//It plays the module on a TCP port of 127.0.0.1 in DCON or Modbus RTU (the map of src/PIRModbus.cs),
//computing every reply from its own state, and prints each request and its reply on a line (Modbus in hex).
//It is not the module's firmware.
//Start: mono PirModule.exe <port> <PIR130|PIR230> <address> <protocol 0: DCON, 1: Modbus RTU> <°C> <%RH> <PIR 0|1> <AC 0|1>
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;


namespace LANNOTRA
{
    public class PirModule
    {
        public string ID;
        public int address;
        public int protocol;            //0: DCON, 1: Modbus RTU
        public float temperature;       //°C
        public float humidity;          //%RH
        public bool pir;
        public bool ac;
        //Settings, as the holding registers: alarm mode 0-2, high limit °C x 100, sensitivity, luminance, relay ON time code, buzzer mode
        public short[] hold = { 0, 3000, 5, 0, 0, 0 };
        public bool latched = false;
        private TcpListener listener;

        public PirModule(string id, int address, int protocol, float temperature, float humidity, bool pir, bool ac)
        {
            this.ID = id;
            this.address = address;
            this.protocol = protocol;
            this.temperature = temperature;
            this.humidity = humidity;
            this.pir = pir;
            this.ac = ac;
        }

        public static void Main(string[] args)
        {
            if (args.Length != 8)
            {
                Console.WriteLine("usage: PirModule <port> <PIR130|PIR230> <address> <protocol 0: DCON, 1: Modbus RTU> <°C> <%RH> <PIR 0|1> <AC 0|1>");
                return;
            }
            PirModule module = new PirModule(args[1], int.Parse(args[2]), int.Parse(args[3]), float.Parse(args[4], CultureInfo.InvariantCulture),
                float.Parse(args[5], CultureInfo.InvariantCulture), args[6] == "1", args[7] == "1");
            Console.WriteLine("{0} at address {1} on 127.0.0.1:{2}", module.ID, module.address, module.Start(int.Parse(args[0])));
            Thread.Sleep(Timeout.Infinite);
        }

        //Listens on 127.0.0.1 (port 0: a free one); returns the port
        public int Start(int port)
        {
            listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            new Thread(Listen) { IsBackground = true }.Start();
            return ((IPEndPoint)listener.LocalEndpoint).Port;
        }

        public void Stop()
        {
            listener.Stop();
        }

        private void Listen()
        {
            try
            {
                while (true)
                {
                    TcpClient client = listener.AcceptTcpClient();
                    new Thread(() => Serve(client.GetStream())) { IsBackground = true }.Start();
                }
            }
            catch (SocketException)
            {
            }
        }

        private void Serve(Stream port)
        {
            List<byte> request = new List<byte>();
            try
            {
                int b;
                while ((b = port.ReadByte()) >= 0)
                {
                    request.Add((byte)b);
                    if (protocol == 0 ? b != '\r' : request.Count < 8)
                        continue;
                    byte[] req = request.ToArray(), reply;
                    lock (this)
                    {
                        reply = protocol == 0 ? Ascii(Dcon(Encoding.ASCII.GetString(req, 0, req.Length - 1))) : Modbus(req);
                        Update();
                    }
                    Console.WriteLine("{0} -> {1}", Show(req), reply == null ? "(no reply)" : Show(reply));
                    if (reply != null)
                        port.Write(reply, 0, reply.Length);
                    request.Clear();
                }
            }
            catch (IOException)
            {
            }
        }

        private string Dcon(string req)
        {
            string aa = address.ToString("X2");
            if (req.Length < 3 || req.Substring(1, 2) != aa)
                return null;
            string c = req.Substring(3);
            string ok = "!" + aa;
            float limit;
            int value;

            if (req[0] == '#' && c.Length == 1 && c[0] >= '0' && c[0] < '0' + Inputs().Length)
                return ">" + Dcon(Inputs()[c[0] - '0']);
            if (req[0] == '@')
            {
                if (c == "EAM" || c == "EAL" || c == "DA")
                    return Store(PIRModbus.AlarmMode, c == "DA" ? 0 : c == "EAM" ? 1 : 2) ? ok : "?" + aa;
                if (c.StartsWith("HI") && float.TryParse(c.Substring(2), NumberStyles.Float, CultureInfo.InvariantCulture, out limit))
                    return Store(PIRModbus.HighLimit, (int)Math.Round(limit * 100)) ? ok : "?" + aa;
                if (c == "RH")
                    return ok + Dcon(hold[PIRModbus.HighLimit]);
                if (c == "CHC0")
                {
                    latched = false;
                    return ok;
                }
                if (c == "RAO")
                    return ok + (Alarm() ? "01" : "00") + "00";
                if (c == "DI")
                    return ok + hold[PIRModbus.AlarmMode] + (Relay() ? "01" : "00") + ((pir ? 1 : 0) | (ac ? 2 : 0)).ToString("X2");
            }
            if (req[0] == '$' && c.Length >= 5 && c.StartsWith("LC") && c.Substring(3, 2) == "C0")
            {
                int set = "B579".IndexOf(c[2]), get = "C68A".IndexOf(c[2]);
                if (get >= 0 && c.Length == 5)
                    return ok + hold[PIRModbus.Sensitivity + get].ToString(get == 2 ? "X2" : "X1");
                if (set >= 0 && c.Length == (set == 2 ? 7 : 6) && int.TryParse(c.Substring(5), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out value) && Store(PIRModbus.Sensitivity + set, value))
                    return ok;
            }
            return "?" + aa;
        }

        private static byte[] Ascii(string reply)
        {
            return reply == null ? null : Encoding.ASCII.GetBytes(reply + "\r");
        }

        private string Show(byte[] frame)
        {
            return protocol == 0 ? Encoding.ASCII.GetString(frame).TrimEnd('\r') : BitConverter.ToString(frame);
        }

        //Functions 0x02, 0x03, 0x04 (count items from reg), 0x05, 0x06 (write value to reg); no reply to a bad CRC or another address
        private byte[] Modbus(byte[] req)
        {
            if (req[0] != address || PIRModbus.CRC16(req, req.Length) != 0)
                return null;
            int fn = req[1], reg = req[2] << 8 | req[3], value = req[4] << 8 | req[5];
            //discrete inputs in the order of PIRModbus: relay, PIR, AC, high alarm
            int[] items = fn == 2 ? new int[] { Relay() ? 1 : 0, pir ? 1 : 0, ac ? 1 : 0, Alarm() ? 1 : 0 } : fn == 3 ? Array.ConvertAll(hold, h => (int)h) : fn == 4 ? Inputs() : null;
            List<byte> reply = new List<byte> { req[0], req[1] };

            if (items != null)
            {
                if (value < 1 || reg + value > items.Length)
                    return Exception(req, 2);
                reply.Add((byte)(fn == 2 ? 1 : value * 2));
                int bits = 0;
                for (int i = 0; i < value; i++)
                {
                    bits |= items[reg + i] << i;
                    if (fn != 2)
                        reply.AddRange(new byte[] { (byte)(items[reg + i] >> 8), (byte)items[reg + i] });
                }
                if (fn == 2)
                    reply.Add((byte)bits);
            }
            else if (fn == 6 || fn == 5)
            {
                if (reg >= (fn == 6 ? hold.Length : 1))
                    return Exception(req, 2);
                if (fn == 6 ? !Store(reg, reg == PIRModbus.HighLimit ? (short)value : value) : value != 0xFF00)
                    return Exception(req, 3);
                if (fn == 5)
                    latched = false;
                reply.AddRange(new byte[] { req[2], req[3], req[4], req[5] });
            }
            else
                return Exception(req, 1);
            return Frame(reply);
        }

        private static byte[] Exception(byte[] req, byte code)
        {
            return Frame(new List<byte> { req[0], (byte)(req[1] | 0x80), code });
        }

        private static byte[] Frame(List<byte> reply)
        {
            ushort crc = PIRModbus.CRC16(reply.ToArray(), reply.Count);
            reply.AddRange(new byte[] { (byte)crc, (byte)(crc >> 8) });
            return reply.ToArray();
        }

        //x 100 to "+025.50"
        private static string Dcon(int value)
        {
            return (value < 0 ? "-" : "+") + (Math.Abs(value) / 100.0).ToString("000.00", CultureInfo.InvariantCulture);
        }

        //The channels x 100: °C (, °F, %RH on a PIR-230)
        private int[] Inputs()
        {
            int c = (int)Math.Round(temperature * 100);
            return ID == "PIR230" ? new int[] { c, c * 9 / 5 + 3200, (int)Math.Round(humidity * 100) } : new int[] { c };
        }

        //Range-checked setting
        private bool Store(int reg, int value)
        {
            int[] max = { 2, short.MaxValue, 9, 4, 15, ID == "PIR230" ? 3 : 1 };
            if (value < (reg == PIRModbus.HighLimit ? short.MinValue : 0) || value > max[reg])
                return false;
            hold[reg] = (short)value;
            return true;
        }

        //The high alarm is active while enabled and the temperature is over the limit; in latch mode until cleared
        private void Update()
        {
            latched = hold[PIRModbus.AlarmMode] == 2 && (latched || Inputs()[0] > hold[PIRModbus.HighLimit]);
        }

        public bool Alarm()
        {
            return hold[PIRModbus.AlarmMode] != 0 && (latched || Inputs()[0] > hold[PIRModbus.HighLimit]);
        }

        public bool Relay()
        {
            return pir || Alarm();
        }
    }
}
