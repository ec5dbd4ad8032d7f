/*
 * Exercises Log's two paths under Mono: a one-argument call appends a line to the text log, and a
 * typed call writes an event log entry, falling back to the text log when the event store refuses.
 * Tests share process-wide state, namely the text log folder and the MONO_EVENTLOG_TYPE variable,
 * so each test resets what it relies on first.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Xunit;

namespace Listener_Service
{
    public class LogTests
    {
        // Under MONO_IOMAP=all, Log's c:\MelbeNorSSL\ErrorListener.txt is this file.
        const string Folder = "c:/MelbeNorSSL";
        const string TextLog = Folder + "/ErrorListener.txt";

        /// <summary>
        /// Recursive delete removes any earlier ErrorListener.txt, so every test starts with an
        /// empty text log.
        /// </summary>
        static void TextLogFolder(bool exists)
        {
            if (Directory.Exists(Folder))
                Directory.Delete(Folder, true);
            if (exists)
                Directory.CreateDirectory(Folder);
        }

        [Fact]
        public void TextLogAppendsLinesInOrder()
        {
            TextLogFolder(true);
            Log.log("first");
            Log.log("second");
            Assert.Equal(new[] { "first", "second" }, File.ReadAllLines(TextLog));
        }

        [Fact]
        public void EventLogWritesEntriesByType()
        {
            // A fresh GUID directory makes the local store empty, so it holds exactly these three
            // entries in write order.
            Environment.SetEnvironmentVariable("MONO_EVENTLOG_TYPE", "local:" + Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString()));
            Log.log("w", Log.WARNING);
            Log.log("e", Log.ERROR);
            // Zero matches neither WARNING nor ERROR and is expected as Information.
            Log.log("i", 0);
            var entries = new EventLog("MelbeNorRSAListener").Entries.Cast<EventLogEntry>();
            Assert.Equal(new[] { "MelbeNorRSAListener w Warning", "MelbeNorRSAListener e Error", "MelbeNorRSAListener i Information" },
                entries.Select(e => e.Source + " " + e.Message + " " + e.EntryType));
        }

        [Fact]
        public void RefusedEventLogFallsBackToTextLog()
        {
            TextLogFolder(true);
            Environment.SetEnvironmentVariable("MONO_EVENTLOG_TYPE", "win32");
            Log.log("lost", Log.ERROR);
            // Single requires exactly one line, the fallback message.
            Assert.StartsWith("Erro ao gravar log!", File.ReadAllLines(TextLog).Single());
        }

        [Fact]
        public void MissingFolderThrowsToCaller()
        {
            TextLogFolder(false);
            Environment.SetEnvironmentVariable("MONO_EVENTLOG_TYPE", "win32");
            // ThrowsAny also accepts subclasses such as DirectoryNotFoundException.
            Assert.ThrowsAny<IOException>(() => Log.log("text"));
            Assert.ThrowsAny<IOException>(() => Log.log("lost", Log.ERROR));
        }
    }
}
