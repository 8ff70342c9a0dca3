// Example: the host's part for the headset plug-in. It loads the plug-in assembly, initialises the
// plug-in with a context, and reports a call state change on the plug-in's session, which the
// plug-in receives and answers (its log lines are written to the console).
using System;
using System.Collections.Specialized;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using IxleRa.Core;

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

            Session session = SessionManager.Instance.OpenSession(plugin);
            session.OnCallStateChanged(7, CallState.Offering);

            plugin.Terminate();
            Console.WriteLine("Device state after terminate: " + session.UserState);
        }
    }
}
