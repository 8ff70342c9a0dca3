// Example: the host's part for the headset plug-in. It loads the plug-in assembly, initialises the
// plug-in with a context, lets it register with the engine (address and port from this program's
// settings, PluginHost.exe.config), and reports a call state change on the plug-in's session, which
// the plug-in receives and answers (its log lines are written to the console).
using System;
using System.Collections.Specialized;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Threading;
using IxleRa.Core;
using SparkManager;

namespace PluginHost
{
    public static class Program
    {
        public static void Main()
        {
            Trace.Listeners.Add(new ConsoleTraceListener());

            Assembly assembly = Assembly.LoadFrom(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "IxleRa.Plugins.OneXPlugin.dll"));
            Type pluginType = assembly.GetTypes().First(t => typeof(IPlugin).IsAssignableFrom(t) && !t.IsAbstract);
            IPlugin plugin = (IPlugin)Activator.CreateInstance(pluginType);

            PluginContext context = new PluginContext();
            context.Set("GaldeviaSoftphones", new StringCollection());
            plugin.Initialize(context);
            Console.WriteLine("Loaded plug-in " + plugin.Name);

            // The plug-in registers with the engine once its watchers see the softphone start and
            // the headset interface register; there is no headset interface here, so the host takes
            // that step. The engine's answers arrive on this thread's dispatcher.
            pluginType.GetMethod("InitializeSparkManager").Invoke(plugin, null);
            APIInterface.MessageReceived += msg => Console.WriteLine("Engine: " + msg.GetType().Name);
            DispatcherFrame frame = new DispatcherFrame();
            new DispatcherTimer(TimeSpan.FromSeconds(2), DispatcherPriority.Normal, (sender, e) => frame.Continue = false, Dispatcher.CurrentDispatcher).Start();
            Dispatcher.PushFrame(frame);

            Session session = SessionManager.Instance.OpenSession(plugin);
            session.OnCallStateChanged(7, CallState.Offering);

            pluginType.GetMethod("StopSparkManager").Invoke(plugin, null);
            plugin.Terminate();
            Console.WriteLine("Device state after terminate: " + session.UserState);
        }
    }
}
