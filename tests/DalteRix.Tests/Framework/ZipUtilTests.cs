/*
 * Exercises ZipUtil's two ways of archiving log folders. The selective zip filters files by name
 * pattern and age but still includes the listed mandatory files and an index of every file. The
 * plain zip fails without writing anything when a folder is missing. The constructor points the
 * global service locator at a Unity container that holds a recording logger, so the warning about
 * a missing folder lands in that logger's list. The collection attribute keeps these tests from
 * running in parallel with others in the same collection.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Xml;
using Flare.Framework.Interfaces;
using Flare.Framework.Utility;
using Ionic.Zip;
using Microsoft.Practices.ServiceLocation;
using Xunit;

namespace DalteRix.Tests.Framework
{
    /// <summary>
    /// Zipping the logs for a problem report (Settings, Advanced, Report a problem).
    /// </summary>
    [Collection("ServiceLocator")]
    public class ZipUtilTests
    {
        private readonly RecordingLogger logger = new RecordingLogger();

        public ZipUtilTests()
        {
            // The container is registered inside itself as well as given the logger, so both can
            // be resolved through the locator.
            IUnityContainer container = new UnityContainer();
            container.RegisterInstance<IUnityContainer>(container);
            container.RegisterInstance<ILogger>(this.logger);
            ServiceLocator.SetLocatorProvider(() => new UnityServiceLocator(container));
        }

        /// <summary>
        /// Report an issue zips with the pattern list the program ships (the shell's App.config,
        /// copied beside the tests as GaldeviaCommunicator.exe.config).
        /// </summary>
        [Fact]
        public void SelectiveZipWithTheShippedPatternsTakesRecentMatchesAndMandatoryFilesAndIndexesEveryFile()
        {
            string folder = NewFolder();
            File.WriteAllText(Path.Combine(folder, "App.log"), "recent log");
            File.WriteAllText(Path.Combine(folder, "old.log"), "old log");
            // Three days old is outside the 24 passed as the age limit below, so old.log should
            // appear only in the index, not in the archive.
            File.SetLastWriteTime(Path.Combine(folder, "old.log"), DateTime.Now.AddDays(-3));
            File.WriteAllText(Path.Combine(folder, "configuration.xml"), "<settings/>");
            // Thirty days old, but named in the mandatory list, so it is expected in the archive
            // regardless of age.
            File.SetLastWriteTime(Path.Combine(folder, "configuration.xml"), DateTime.Now.AddDays(-30));
            File.WriteAllText(Path.Combine(folder, "notes.txt"), "recent text");
            // Recent, yet expected outside the archive, so the shipped patterns must not match
            // this name.
            File.WriteAllText(Path.Combine(folder, "crash.dmp"), "unlisted");
            string zip = Path.Combine(NewFolder(), "logs.zip");
            XmlDocument config = new XmlDocument();
            config.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "GaldeviaCommunicator.exe.config"));
            // The pattern list comes from the shipped configuration's appSettings entry, so the
            // test follows whatever list the program ships.
            string shippedPatterns = config.SelectSingleNode("/configuration/appSettings/add[@key='IssueReportIncludedFilenamePatternList']/@value").Value;

            // The second folder does not exist, yet the call is still expected to return true and
            // only log the missing folder.
            bool result = ZipUtil.SelectivelyZipDirectories(new List<string> { folder, Path.Combine(folder, "missing") }, zip, 24, shippedPatterns, new List<string> { "configuration.xml" });

            Assert.True(result);
            Assert.Contains(this.logger.Lines, line => line.Contains("missing") && line.Contains("does not exist"));
            using (ZipFile archive = ZipFile.Read(zip))
            {
                List<string> names = archive.Entries.Select(e => Path.GetFileName(e.FileName)).ToList();
                // Entry order is not asserted; names are sorted ordinally before comparing.
                Assert.Equal(new[] { "AllLogFilesPresentAtTimeOfArchiving.txt", "App.log", "configuration.xml", "notes.txt" }, names.OrderBy(n => n, StringComparer.Ordinal));
                using (StreamReader reader = new StreamReader(archive["AllLogFilesPresentAtTimeOfArchiving.txt"].OpenReader()))
                {
                    string index = reader.ReadToEnd();
                    // Five non-empty lines, one for each of the five files written above,
                    // including old.log and crash.dmp, which are left out of the archive.
                    Assert.Equal(5, index.Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries).Length);
                    Assert.Contains("old.log", index);
                    Assert.Contains("crash.dmp", index);
                }
            }
        }

        [Fact]
        public void ZipOfDirectoriesWritesNothingWhenOneIsMissing()
        {
            string folder = NewFolder();
            File.WriteAllText(Path.Combine(folder, "App.log"), "log");
            string zip = Path.Combine(NewFolder(), "logs.zip");

            // One missing folder makes the whole call return false with no zip file created; the
            // retry with only the existing folder succeeds.
            Assert.False(ZipUtil.ZipDirectories(new List<string> { folder, Path.Combine(folder, "missing") }, zip));
            Assert.False(File.Exists(zip));
            Assert.True(ZipUtil.ZipDirectories(new List<string> { folder }, zip));
            Assert.True(File.Exists(zip));
        }

        /// <summary>
        /// Keeps every message, formatted when a format and arguments are given; the event type and
        /// the exception are dropped.
        /// </summary>
        private class RecordingLogger : ILogger
        {
            public readonly List<string> Lines = new List<string>();

            public bool IsLoggingEnabled() { return true; }

            public void Write(TraceEventType eventType, string message) { this.Lines.Add(message); }

            public void Write(TraceEventType eventType, string format, params object[] args) { this.Lines.Add(string.Format(format, args)); }

            public void Write(TraceEventType eventType, Exception e, string message) { this.Lines.Add(message); }

            public void Write(TraceEventType eventType, Exception e, string format, params object[] args) { this.Lines.Add(string.Format(format, args)); }

            public void Write(TraceEventType eventType, int eventId, string message, Exception e) { this.Lines.Add(message); }
        }

        private static string NewFolder()
        {
            // A GUID in "N" format (32 hex digits, no hyphens) gives each call its own folder, so
            // tests never see each other's files.
            string folder = Path.Combine(Path.GetTempPath(), "flare-zip-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }
    }
}
