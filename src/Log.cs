/*
 * Writes diagnostic text either by appending it to a fixed text file or as an entry in the Windows
 * event log under a fixed source. When the event-log write fails, a note with the exception
 * message goes to the same text file instead.
 */
using System;
using System.Diagnostics;
using System.IO;

namespace Listener_Service
{
    class Log
    {
        public static void log(string txt)
        {
            try
            {
                // Passing true appends to the file and creates it if absent, though the folder
                // must already exist.
                StreamWriter sw = new StreamWriter(@"c:\MelbeNorSSL\ErrorListener.txt", true);
                sw.WriteLine(txt);
                sw.Close();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public static void log(string msg, int eventType)
        {
            try
            {
                if (!EventLog.SourceExists("MelbeNorRSAListener"))
                {
                    // This registers the source under a log of the same name, which usually needs
                    // administrator rights.
                    EventLog.CreateEventSource("MelbeNorRSAListener", "MelbeNorRSAListener");
                }

                EventLog melbenorEventLog = new EventLog();

                melbenorEventLog.Source = "MelbeNorRSAListener";

                EventLogEntryType eventoMelbeNor;
                // Example: 2 gives Warning, 3 gives Error, and 1, 0, 7 or any other value gives
                // Information.
                switch (eventType)
                {
                    case 1:
                        eventoMelbeNor = EventLogEntryType.Information;
                        break;
                    case 2:
                        eventoMelbeNor = EventLogEntryType.Warning;
                        break;
                    case 3:
                        eventoMelbeNor = EventLogEntryType.Error;
                        break;
                    default:
                        eventoMelbeNor = EventLogEntryType.Information;
                        break;
                }

                melbenorEventLog.WriteEntry(msg, eventoMelbeNor);
                melbenorEventLog.Dispose();
            }
            catch (Exception ex)
            {
                try
                {
                    StreamWriter sw = new StreamWriter(@"c:\MelbeNorSSL\ErrorListener.txt", true);
                    // Only the exception message is recorded here, not the original msg.
                    sw.WriteLine("Erro ao gravar log!" + ex.Message);
                    sw.Close();
                }
                catch (Exception ex1)
                {
                    throw ex1;
                }
            }
        }
        /// <summary>
        /// These are the values the two-argument log expects as eventType.
        /// </summary>
        public static int INFO = 1;
        public static int WARNING = 2;
        public static int ERROR = 3;
    }
}
