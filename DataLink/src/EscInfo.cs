/*
 * Gathers several string arrays of device details, a list of version strings and a count into one
 * mutable object; the constructor stores each argument as given, without copying it or checking
 * array lengths.
 */
using System.Collections.Generic;

namespace DataLink
{
    public class EscInfo
    {
        // 构造函数
        public EscInfo(
            string[] controller,
            string[] hardware,
            string[] firmware,
            string[] boot,
            string[] uuid,
            List<string> versions,
            int num
        ) 
        {
            Controller = controller;
            Hardware = hardware;
            Firmware = firmware;
            Boot = boot;
            Versions = versions;
            // Num is set on its own, and nothing here ties it to the array lengths.
            Num = num;
            UUID = uuid;
        }

        public string[] Controller { get; set; }

        public string[] Hardware { get; set; }

        public string[] Firmware { get; set; }

        public string[] Boot { get; set; }

        public string[] UUID { get; set; }

        public List<string> Versions { get; set; }

        public int Num { get; set; }
    }
}
