/*
 * Downloads the resource at the URL given as the first argument, or a built-in default, into
 * OACV.xml in the application's base directory over TLS 1.2. On any exception it appends the URL
 * and the error message to a timestamped log and returns -1; otherwise it returns 0.
 */
using System;
using System.IO;
using System.Net;

namespace OADwnldSecuredFile
{
    class Program
    {
        static int Main(string[] args)
        {
            // Only the first argument is read; any others are ignored.
            string url = args.Length > 0 ? args[0] : "https://www.boi.org.il/currency.xml";

            try
            {
                using (WebClient client = new WebClient())
                {
                    // Use the TLS 1.2 security protocol
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

                    client.DownloadFile(url, AppDomain.CurrentDomain.BaseDirectory + "OACV.xml");
                }
            }
            catch (Exception e)
            {
                // The URL and the message go on two separate log lines, each with its own
                // timestamp.
                WriteToLog(url);
                WriteToLog(e.Message);
                return -1;
            }
            return 0;
        }

        static void WriteToLog(string s)
        {
            // Passing true appends, so entries from earlier runs are kept and the file is created
            // if it is missing.
            using (StreamWriter sw = new StreamWriter(AppDomain.CurrentDomain.BaseDirectory + "OAdmin_log.txt", true))
            {
                sw.WriteLine(System.DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss.fff") + "   " + "OADwnldSecuredFile: " + s);
            }
        }

    }
}
