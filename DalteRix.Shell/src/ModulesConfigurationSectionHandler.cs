using System.Collections.Generic;
using System.Configuration;
using System.Xml;
using Microsoft.Practices.Prism.Modularity;

namespace DalteRix.Shell
{
    /// <summary>
    /// Reads the module catalogue of App.config: a &lt;modules&gt; section whose &lt;module&gt;
    /// elements carry moduleName and the assembly-qualified moduleType, in the order the modules
    /// are initialised.
    /// </summary>
    public class ModulesConfigurationSectionHandler : IConfigurationSectionHandler
    {
        public const string SectionName = "modules";

        public object Create(object parent, object configContext, XmlNode section)
        {
            return ReadModules(section);
        }

        public static List<ModuleInfo> ReadModules(XmlNode section)
        {
            var modules = new List<ModuleInfo>();
            foreach (XmlNode node in section.SelectNodes("module"))
            {
                modules.Add(new ModuleInfo(node.Attributes["moduleName"].Value, node.Attributes["moduleType"].Value));
            }
            return modules;
        }
    }
}
