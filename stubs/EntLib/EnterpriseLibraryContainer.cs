// Stand-in for Enterprise Library 5 (Microsoft.Practices.EnterpriseLibrary.Common.Configuration),
// written from its one caller, Flare.Framework.Logger. Not the real library.
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Microsoft.Practices.EnterpriseLibrary.Logging;

namespace Microsoft.Practices.EnterpriseLibrary.Common.Configuration
{
    /// <summary>
    /// Gives out the objects configured in the logging configuration file ("logging.config" beside
    /// the program): a LogWriter that writes to the fileName of the first listener there.
    /// </summary>
    public class EnterpriseLibraryContainer
    {
        private static EnterpriseLibraryContainer current = new EnterpriseLibraryContainer(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "logging.config"));

        private readonly string configurationFile;

        public EnterpriseLibraryContainer(string configurationFile)
        {
            this.configurationFile = configurationFile;
        }

        public static EnterpriseLibraryContainer Current
        {
            get { return current; }
            set { current = value; }
        }

        public T GetInstance<T>() where T : class
        {
            if (typeof(T) != typeof(LogWriter))
            {
                throw new InvalidOperationException("Only LogWriter is configured: " + typeof(T).FullName);
            }
            return new LogWriter(this.ReadLogFileName()) as T;
        }

        /// <summary>
        /// The first listener's fileName, with %VARIABLE%s expanded (ApplicationData-style special
        /// folders where no such environment variable is set); null when the file or listener is
        /// missing.
        /// </summary>
        private string ReadLogFileName()
        {
            if (!File.Exists(this.configurationFile))
            {
                return null;
            }

            XElement listener = XDocument.Load(this.configurationFile).Descendants("listeners").Elements("add")
                .FirstOrDefault(element => element.Attribute("fileName") != null);
            if (listener == null)
            {
                return null;
            }

            string fileName = ExpandFolders((string)listener.Attribute("fileName")).Replace('\\', Path.DirectorySeparatorChar);
            return Path.IsPathRooted(fileName) ? fileName : Path.Combine(Path.GetDirectoryName(Path.GetFullPath(this.configurationFile)), fileName);
        }

        private static string ExpandFolders(string path)
        {
            string[] parts = path.Split('%');
            for (int i = 1; i < parts.Length - 1; i += 2)
            {
                string value = Environment.GetEnvironmentVariable(parts[i]);
                if (value == null && parts[i] == "APPDATA")
                {
                    value = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                }
                else if (value == null && parts[i] == "LOCALAPPDATA")
                {
                    value = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
                }
                parts[i] = value ?? "%" + parts[i] + "%";
            }
            return string.Concat(parts);
        }
    }
}
