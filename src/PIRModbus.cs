using System;


namespace LANNOTRA
{
    //The Modbus RTU map of a PIR-130 / PIR-230 (addresses base 0) and the CRC of its frames
    public static class PIRModbus
    {
        //Input registers (0x04), x 100, signed: 0 °C, 1 °F, 2 %RH, as the ReadAI channels
        //Discrete inputs (0x02)
        public const int Relay = 0, PIRInput = 1, ACInput = 2, HighAlarm = 3;
        //Holding registers (0x03 / 0x06)
        public const int AlarmMode = 0, HighLimit = 1, Sensitivity = 2, Luminance = 3, ONTime = 4, BuzzerMode = 5;
        //Coil (0x05): 0xFF00 clears the latched high alarm
        public const int ClearLatch = 0;

        //CRC-16 (poly 0xA001, init 0xFFFF), sent low byte first; over a whole frame it is 0
        public static ushort CRC16(byte[] data, int length)
        {
            // length counts from the start of data, so SendModbus passes 6 to leave out the
            // request's CRC bytes
            ushort crc = 0xFFFF;
            for (int i = 0; i < length; i++)
            {
                // This is the reflected form: each byte enters at the low end and bits shift out
                // to the right
                crc ^= data[i];
                for (int bit = 0; bit < 8; bit++)
                    crc = (ushort)((crc & 1) != 0 ? (crc >> 1) ^ 0xA001 : crc >> 1);
            }
            return crc;
        }
    }
}
