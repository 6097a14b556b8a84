/*
 * Runs each helper once on the file path passed as the first argument, so it needs at least one
 * argument. That same path is stored as a setting and logged, then split into volumes whose names
 * and sizes are printed, with the whole run timed from the start.
 */
using System;
using System.Collections.Generic;
using System.IO;
using log4net.Config;
using pub_lib.utils;

namespace Example {
    // Calls each part of both libraries once and prints what it gives.
    class Program {
        static void Main(string[] args) {
            // Taken before any work, so the last line covers the whole run, splitting included.
            DateTime start = DateTime.Now;

            string key = "0123456789abcdef";
            string secret = AESEncrypter.AESEncrypt("smtp password", key);
            Console.WriteLine("AESEncrypt: " + secret);
            Console.WriteLine("AESDecrypt: " + AESEncrypter.AESDecrypt(secret, key));

            ConfigSet config = new ConfigSet();
            config.setConfig("lastFile", args[0]);
            Console.WriteLine("getConfig lastFile: " + config.getConfig("lastFile"));

            Console.WriteLine("getValue title: " + Resources.getInstance().getValue("title"));

            List<string> addresses = new List<string> { "192.168.1.1", "10.0.0.10", "9.8.7.6", "10.0.0.9" };
            addresses.Sort(new IPAddrComparer());
            Console.WriteLine("sorted: " + string.Join(", ", addresses));

            // Sets log4net up to write to the console; without it the log line below gives no
            // output.
            BasicConfigurator.Configure();
            LogHelper.WriteLog(typeof(Program), "splitting " + args[0]);

            string splitDir = BatchMailSender.Utils.rarSplit(1, "k", args[0]);
            foreach (string volume in BatchMailSender.Utils.getFileListInDir(splitDir)) {
                Console.WriteLine(volume + " " + BatchMailSender.Utils.getFileSizeWithUnit(new FileInfo(volume).Length));
            }
            Console.WriteLine("took " + BatchMailSender.Utils.getTimeOffsetStr(start, DateTime.Now));
        }
    }
}
