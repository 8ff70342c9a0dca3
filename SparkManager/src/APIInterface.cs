using System;
using Microsoft.Practices.ServiceLocation;
using Microsoft.Practices.Unity;

namespace SparkManager
{
    /// <summary>
    /// Static access to the engine for the older callers. It is backed by the IEngine the program
    /// registered in the container, so messages and requests share the one connection; each
    /// received message is handed on as an object. In a program that sets no service locator (the
    /// host of the headset plug-in) it makes its own engine, which reads its address and port from
    /// that program's settings.
    /// </summary>
    public static class APIInterface
    {
        public delegate void MessageReceivedEventManager(object msg);

        private static readonly object syncLock = new object();

        private static IEngine engine;

        private static MessageReceivedEventManager messageReceived;

        /// <summary>
        /// Subscribing attaches the facade to the engine, so a subscriber that never sends still
        /// receives.
        /// </summary>
        public static event MessageReceivedEventManager MessageReceived
        {
            add
            {
                lock (syncLock)
                {
                    AttachedEngine();
                    messageReceived += value;
                }
            }

            remove
            {
                lock (syncLock)
                {
                    messageReceived -= value;
                }
            }
        }

        public static void Start(RegisterApplicationRequest registerRequest)
        {
            AttachedEngine().Start(registerRequest);
        }

        public static void Stop()
        {
            AttachedEngine().Stop();
        }

        public static void SendMessage(BaseMessage xmlMsg)
        {
            AttachedEngine().SendMessage(xmlMsg);
        }

        public static void RequestSetCameraAcquireMode(bool acquireCamera)
        {
            AttachedEngine().RequestSetCameraAcquireMode(acquireCamera);
        }

        public static void RequestRegisterLogger(LoggerSettings loggerSetting)
        {
            AttachedEngine().RequestRegisterLogger(loggerSetting);
        }

        private static IEngine AttachedEngine()
        {
            lock (syncLock)
            {
                if (engine == null)
                {
                    engine = ServiceLocator.IsLocationProviderSet ? ServiceLocator.Current.GetInstance<IUnityContainer>().Resolve<IEngine>() : new SparkEngine();
                    engine.MessageReceived += OnEngineMessageReceived;
                }

                return engine;
            }
        }

        private static void OnEngineMessageReceived(object sender, ReceivedEventArgs e)
        {
            MessageReceivedEventManager handler = messageReceived;
            if (handler != null)
            {
                handler(e.msg);
            }
        }
    }
}
