/*
 * Reads and writes four PIR settings (sensitivity, luminance, relay ON time, buzzer mode) through
 * GetConfig and SetConfig. These use Modbus holding-register reads (0x03) and writes (0x06) when
 * io.useProtocol is 1 or more, and DCON $AALC commands otherwise. Each setting pairs one PIRModbus
 * register with a read code letter and a different write code letter.
 */
using System;


namespace LANNOTRA
{
    //The PIR settings of a PIR-130 / PIR-230 (DCON: $AALC commands, Modbus: holding registers)
    //Every method returns 0 on success, non-zero on no reply, an invalid reply or a Modbus exception
    public class DIOProtocol
    {
        //Sensitivity 0-9
        public static short Get_PIR_Sensitivity(CIO io, ref CmdDebug cmd, ref short value)
        {
            return GetConfig(io, ref cmd, "C", PIRModbus.Sensitivity, ref value);
        }

        public static short Set_PIR_Sensitivity(CIO io, ref CmdDebug cmd, short value)
        {
            return SetConfig(io, ref cmd, "B", "X1", PIRModbus.Sensitivity, value);
        }

        //Luminance 0-4: off, 100, 200, 500, 1000 lux
        public static short GetPIR_Luminance(CIO io, ref CmdDebug cmd, ref short value)
        {
            return GetConfig(io, ref cmd, "6", PIRModbus.Luminance, ref value);
        }

        public static short SetPIR_Luminance(CIO io, ref CmdDebug cmd, short value)
        {
            return SetConfig(io, ref cmd, "5", "X1", PIRModbus.Luminance, value);
        }

        //Relay ON time code 0-15
        public static short GetPIR_ONDelayTime(CIO io, ref CmdDebug cmd, ref short value)
        {
            return GetConfig(io, ref cmd, "8", PIRModbus.ONTime, ref value);
        }

        public static short SetPIR_ONDelayTime(CIO io, ref CmdDebug cmd, short value)
        {
            return SetConfig(io, ref cmd, "7", "X2", PIRModbus.ONTime, value);
        }

        //Buzzer mode: bit 0 buzzer, bit 1 sensor output (PIR-230)
        public static short GetPIR_BuzzerMode(CIO io, ref CmdDebug cmd, ref short value)
        {
            return GetConfig(io, ref cmd, "A", PIRModbus.BuzzerMode, ref value);
        }

        public static short SetPIR_BuzzerMode(CIO io, ref CmdDebug cmd, short value)
        {
            return SetConfig(io, ref cmd, "9", "X1", PIRModbus.BuzzerMode, value);
        }

        private static short GetConfig(CIO io, ref CmdDebug cmd, string code, int register, ref short value)
        {
            // A failed Modbus read leaves value 0, since SendModbus sets its out parameter before
            // the exchange.
            if (io.useProtocol >= 1)
                return io.SendModbus(ref cmd, 3, register, 1, out value);
            string data;
            short ret = io.SendDCON(ref cmd, '$', "LC" + code + "C0", out data);
            // The whole reply after "!AA" is read as hex, so "!010F" gives 15; an empty or non-hex
            // reply turns a 0 result into 1.
            if (ret == 0 && !CIO.ParseHex(data, 0, data.Length, ref value))
                ret = 1;
            return ret;
        }

        private static short SetConfig(CIO io, ref CmdDebug cmd, string code, string format, int register, short value)
        {
            if (io.useProtocol >= 1)
                return io.SendModbus(ref cmd, 6, register, value, out _);
            // format is the minimum number of hex digits: ON time 5 with X2 sends "$01LC7C005" to
            // address 1, and a reply other than "!AA" or ">" returns 1.
            return io.SendDCON(ref cmd, '$', "LC" + code + "C0" + value.ToString(format), out _);
        }
    }
}
