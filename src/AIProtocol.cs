using System;
using System.Globalization;


namespace LANNOTRA
{
    //Temperature, humidity and the high temperature alarm of a PIR-130 / PIR-230
    //Every method returns 0 on success, non-zero on no reply, an invalid reply or a Modbus exception
    public class AIProtocol
    {
        //ch 0: °C, 1: °F, 2: %RH; DCON fills fValue, Modbus iValue (x 100)
        public static short ReadAI(CIO io, ref CmdDebug cmd, short ch, short dataFormat, short type, ref float fValue, ref short iValue)
        {
            // The Modbus input register number is the channel itself, so ch 2 reads humidity at
            // register 2
            if (io.useProtocol >= 1)
                return io.SendModbus(ref cmd, 4, ch, 1, out iValue);
            // DCON sends "#AA" plus the channel, e.g. "#011" for °F at address 1, and the reply
            // carries the value as text
            return SendDCON(io, ref cmd, '#', ch.ToString(), ref fValue);
        }

        public static short DisableAI_Alarm(CIO io, ref CmdDebug cmd, short ch, short hiLo)
        {
            // Writing 0 to the alarm mode register disables the alarm; ch and hiLo are not sent
            if (io.useProtocol >= 1)
                return io.SendModbus(ref cmd, 6, PIRModbus.AlarmMode, 0, out _);
            return io.SendDCON(ref cmd, '@', "DA", out _);
        }

        //mode "M": momentary, "L": latch
        public static short EnableSimpleAI_Alarm(CIO io, ref CmdDebug cmd, string mode)
        {
            // Any mode other than "L" is written as 1, momentary
            if (io.useProtocol >= 1)
                return io.SendModbus(ref cmd, 6, PIRModbus.AlarmMode, mode == "L" ? 2 : 1, out _);
            return io.SendDCON(ref cmd, '@', "EA" + mode, out _);
        }

        //The module has one alarm, the high limit, in °C (Modbus: x 100)
        public static short SetSimpleAI_AlarmLimit(CIO io, ref CmdDebug cmd, short ch, short decimals, short hiLo, float value)
        {
            // The caller has already scaled the value, e.g. 35.5 °C arrives as 3550; a negative
            // value goes out as its 16-bit two's complement
            if (io.useProtocol >= 1)
                return io.SendModbus(ref cmd, 6, PIRModbus.HighLimit, (int)Math.Round(value), out _);
            // A sign plus at least three integer digits, e.g. 35.5 with 2 decimals gives "+035.50"
            // and -5 gives "-005.00"
            string limit = (value < 0 ? "-" : "+") + Math.Abs(value).ToString("000." + new string('0', decimals), CultureInfo.InvariantCulture);
            return io.SendDCON(ref cmd, '@', "HI" + limit, out _);
        }

        public static short GetSimpleAI_AlarmLimit(CIO io, ref CmdDebug cmd, short ch, short hiLo, ref float value)
        {
            if (io.useProtocol >= 1)
            {
                short limit;
                short result = io.SendModbus(ref cmd, 3, PIRModbus.HighLimit, 1, out limit);
                // This is the raw register, still x 100: 3550 stays 3550 and the caller divides
                value = limit;
                return result;
            }
            return SendDCON(io, ref cmd, '@', "RH", ref value);
        }

        public static short ClearAI_AlarmLatch(CIO io, ref CmdDebug cmd, short hiLo, short ch)
        {
            // Function 0x05 takes 0xFF00 as ON, and writing ON clears the latch
            if (io.useProtocol >= 1)
                return io.SendModbus(ref cmd, 5, PIRModbus.ClearLatch, 0xFF00, out _);
            return io.SendDCON(ref cmd, '@', "CHC0", out _);
        }

        //mode 0: disabled, 1: momentary, 2: latch; relay 0: off, 1: on; inputs bit 0: PIR, bit 1: AC input
        public static short GetSimpleAI_AlarmStatus_DIO(CIO io, ref CmdDebug cmd, ref short mode, ref short relay, ref short inputs)
        {
            if (io.useProtocol >= 1)
            {
                //the relay, PIR and AC discrete inputs in one read
                short bits = 0;
                // If the mode read fails, the discrete inputs are not read and relay and inputs
                // come out 0
                short result = io.SendModbus(ref cmd, 3, PIRModbus.AlarmMode, 1, out mode);
                // Three discrete inputs are read from address 0, so each bit's position equals its
                // map address
                if (result == 0)
                    result = io.SendModbus(ref cmd, 2, PIRModbus.Relay, 3, out bits);
                relay = (short)(bits >> PIRModbus.Relay & 1);
                // e.g. bits 110 (binary) give relay 0 and inputs 3
                inputs = (short)((bits >> PIRModbus.PIRInput & 1) | (bits >> PIRModbus.ACInput & 1) << 1);
                return result;
            }
            string data;
            short ret = io.SendDCON(ref cmd, '@', "DI", out data);
            // Reply layout: one hex digit of mode, two of relay, two of inputs, e.g. "20103" gives
            // 2, 1, 3; a short or non-hex reply counts as invalid
            if (ret == 0 && !(CIO.ParseHex(data, 0, 1, ref mode) && CIO.ParseHex(data, 1, 2, ref relay) && CIO.ParseHex(data, 3, 2, ref inputs)))
                ret = 1;
            return ret;
        }

        //on 1: the high temperature alarm is active
        public static short GetPIR_High_AlarmON(CIO io, ref CmdDebug cmd, ref short on)
        {
            if (io.useProtocol >= 1)
                return io.SendModbus(ref cmd, 2, PIRModbus.HighAlarm, 1, out on);
            string data;
            short ret = io.SendDCON(ref cmd, '@', "RAO", out data);
            if (ret == 0 && !CIO.ParseHex(data, 0, 2, ref on))
                ret = 1;
            return ret;
        }

        //A DCON command whose reply is a value such as "+025.50"
        private static short SendDCON(CIO io, ref CmdDebug cmd, char lead, string command, ref float value)
        {
            string data;
            short ret = io.SendDCON(ref cmd, lead, command, out data);
            // When the parse fails, TryParse leaves value at 0
            if (ret == 0 && !float.TryParse(data, NumberStyles.Float, CultureInfo.InvariantCulture, out value))
                ret = 1;
            return ret;
        }
    }
}
