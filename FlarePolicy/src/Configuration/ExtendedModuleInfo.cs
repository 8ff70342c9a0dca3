/*
 * Plain data holder that pairs a Prism ModuleInfo with a title, an icon path, a launchable flag
 * and a launch command.
 */
using System;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Modularity;

namespace FlarePolicy.Configuration
{
    public class ExtendedModuleInfo
    {
        public ModuleInfo ModuleInfo { get; set; }

        public String Title { get; set; }

        public String IconPath { get; set; }

        public Boolean IsLaunchable { get; set; }

        public DelegateCommand<Object> LaunchCommand { get; set; }
    }
}
