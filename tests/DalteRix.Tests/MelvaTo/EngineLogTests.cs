/*
 * Checks where and how the engine's logger writes. An engine that cannot be reached is logged as
 * an error in the folder the caller passed. A log file locked by another stream leaves a fatal
 * note beside it instead of failing initialization. Both tests call Terminate on the static
 * APILogger, so one test's open log does not carry into the next.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using Galdevia.UCA.Logger;
using SparkManager;
using Xunit;

namespace DalteRix.Tests.MelvaTo
{
    /// <summary>
    /// The rolling-file logger as SparkService sets it up for the engine class: the file lies at
    /// the caller's path under its prefix.
    /// </summary>
    [Collection("ServiceLocator")]
    public class EngineLogTests
    {
        [Fact]
        public void AnEngineThatCannotBeReachedIsLoggedInTheCallersFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            // Binding to port 0 makes the system pick a free port; stopping the listener leaves
            // that port with nothing listening.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int freePort = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            SparkEngine engine = new SparkEngine { Address = "127.0.0.1", Port = freePort, RetryTime = 1 };

            engine.InitializeLogging("SparkManager", "onexcapi", folder, Path.Combine(folder, "backup"), LEVEL.ERROR, new[] { "MESSAGE", "GENERAL" });
            engine.Start(new RegisterApplicationRequest());
            // The file name is read before Terminate, while the logger instance still exists.
            string file = APILogger.LogFileInstance.CurrentFileName;
            APILogger.Terminate();

            Assert.Equal(folder, Path.GetDirectoryName(file));
            string text = File.ReadAllText(file);
            Assert.Contains("] ERROR ", text);
            Assert.Contains("could not be reached", text);
        }

        [Fact]
        public void AnEngineLogThatAnotherProgramHoldsLeavesTheFatalNoteInsteadOfFailingTheStart()
        {
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            APILogger.Terminate();

            // FileShare.None holds onexcapi.txt exclusively while the logger tries to open it.
            using (new FileStream(Path.Combine(folder, "onexcapi.txt"), FileMode.Create, FileAccess.ReadWrite, FileShare.None))
            {
                new SparkEngine().InitializeLogging("SparkManager", "onexcapi", folder, Path.Combine(folder, "backup"), LEVEL.ERROR, new[] { "MESSAGE", "GENERAL" });
            }

            // The note goes to onexcapi.fatal next to the blocked file.
            Assert.Contains("Fatal Error Attempting to Open Log File", File.ReadAllText(Path.Combine(folder, "onexcapi.fatal")));
        }
    }
}
