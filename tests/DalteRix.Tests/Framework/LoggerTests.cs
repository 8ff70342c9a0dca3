using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using Flare.Framework;
using Microsoft.Practices.EnterpriseLibrary.Common.Configuration;
using Xunit;

namespace DalteRix.Tests.Framework
{
    /// <summary>
    /// Flare.Framework.Logger writes through the log writer that logging.config names.
    /// </summary>
    public class LoggerTests
    {
        [Fact]
        public void WritesCallerAndMessageAndTheExceptionWithoutSourcePaths()
        {
            string folder = Path.Combine(Path.GetTempPath(), "flare-logger-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            string config = Path.Combine(folder, "logging.config");
            File.WriteAllText(config, "<configuration><loggingConfiguration><listeners><add name=\"file\" fileName=\"FlareLogs\\App.log\" /></listeners></loggingConfiguration></configuration>");
            EnterpriseLibraryContainer.Current = new EnterpriseLibraryContainer(config);
            // The writer is shared by all Logger instances once made; start from none.
            typeof(Logger).GetField("logWriter", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);

            Exception thrown;
            try
            {
                throw new InvalidOperationException("engine gone");
            }
            catch (InvalidOperationException e)
            {
                thrown = e;
            }

            Logger logger = new Logger();
            logger.Write(TraceEventType.Warning, thrown, "call {0} failed", 42);

            Assert.True(logger.IsLoggingEnabled());
            string text = File.ReadAllText(Path.Combine(folder, "FlareLogs", "App.log"));
            Assert.Contains("Warning [General] priority=4 eventId=1", text);
            Assert.Contains("Class: " + typeof(LoggerTests).FullName, text);
            Assert.Contains("Method: Void WritesCallerAndMessageAndTheExceptionWithoutSourcePaths()", text);
            Assert.Contains("Message: call 42 failed", text);
            string exceptionPart = text.Substring(text.IndexOf("\nException: ", StringComparison.Ordinal));
            Assert.Contains("engine gone", exceptionPart);
            Assert.DoesNotContain("LoggerTests.cs", exceptionPart);
        }
    }
}
