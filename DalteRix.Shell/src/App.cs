using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Pipes;
using System.Windows;

namespace DalteRix.Shell
{
    /// <summary>
    /// The WPF application. Arguments: "/restart&lt;pid&gt;" (the process that restarts after deleting a
    /// corrupt user.config waits for &lt;pid&gt; to end) and URIs ("/uri:..." or "dalterix:...") that
    /// the URI handler serves; a running instance gets the URIs through its pipe and this one ends.
    /// </summary>
    public class App : Application
    {
        private const string RestartArgument = "/restart";

        /// <summary>
        /// Name of the pipe the running instance's URI handler listens on (URIHandler.URLHandlerName).
        /// </summary>
        private const string UriHandlerPipeName = "urlhandler";

        /// <summary>
        /// How long a restarted process waits for the old one to end, in milliseconds.
        /// </summary>
        private const int RestartWaitMilliseconds = 30000;

        private Bootstrapper bootstrapper;

        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);
            // The startup and shutdown screens are windows too; the program ends with the shell.
            ShutdownMode = ShutdownMode.OnMainWindowClose;

            var uriArguments = new List<string>();
            foreach (string argument in e.Args)
            {
                if (argument.StartsWith(RestartArgument, StringComparison.OrdinalIgnoreCase))
                    WaitForRestartedProcess(argument.Substring(RestartArgument.Length));
                else
                    uriArguments.Add(argument);
            }

            if (uriArguments.Count > 0 && PassToRunningInstance(uriArguments))
            {
                Shutdown();
                return;
            }

            bootstrapper = new Bootstrapper();
            bootstrapper.Run();
        }

        private static void WaitForRestartedProcess(string processId)
        {
            int id;
            if (!int.TryParse(processId, out id))
                return;
            try
            {
                using (var process = Process.GetProcessById(id))
                {
                    process.WaitForExit(RestartWaitMilliseconds);
                }
            }
            catch (ArgumentException)
            {
                // The old process has already ended.
            }
        }

        /// <summary>
        /// Writes the URIs to the pipe of a running instance; false when none is running.
        /// </summary>
        private static bool PassToRunningInstance(IList<string> uriArguments)
        {
            using (var pipeClient = new NamedPipeClientStream(".", UriHandlerPipeName, PipeDirection.InOut))
            {
                try
                {
                    pipeClient.Connect(500);
                }
                catch (TimeoutException)
                {
                    return false;
                }

                using (var writer = new StreamWriter(pipeClient))
                {
                    foreach (string argument in uriArguments)
                        writer.WriteLine(argument);
                }
            }
            return true;
        }
    }
}
