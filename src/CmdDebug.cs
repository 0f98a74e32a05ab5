using System;


namespace LANNOTRA
{
    //One exchange with the module: its name, the command sent, the reply and the time it took
    public class CmdDebug
    {
        public string Name = string.Empty;
        public string Command = string.Empty;
        public string Reply = string.Empty;
        /// <summary>
        /// Covers the write and all reads, and is set even when no reply came
        /// </summary>
        public long Time = 0;   //ms

        public CmdDebug(string name)
        {
            this.Name = name;
        }
    }
}
