using System.Collections.Generic;
using System.Diagnostics;
using Flare.ConfigurationService.Interfaces;
using Flare.ConfigurationService.Service;
using Flare.Framework.Interfaces;
using Flare.LoginService.Interfaces;
using MainFlareView;

namespace DalteRix.Modules.Management.UriConfigurator
{
    /// <summary>
    /// Applies the configuration that a configuration link (dalterix:config?...) delivers through
    /// the URI handler. One instance registers itself for the handler's configuration requests.
    /// </summary>
    public class UriConfigurationUtility
    {
        private readonly IConfigurationService configService;
        private readonly ILoginService loginService;
        private readonly ILogger logger;

        internal UriConfigurationUtility(IConfigurationService configService, ILoginService loginService, URIHandler uriHandler, ILogger logger)
        {
            this.configService = configService;
            this.loginService = loginService;
            this.logger = logger;
            uriHandler.ConfigurationRequestFromURI += ConfigurationRequestFromUriHandler;
        }

        /// <summary>
        /// Settings may change only while logged out; a request that arrives after a log-in is
        /// dropped and logged.
        /// </summary>
        private void ConfigurationRequestFromUriHandler(Dictionary<string, string> parameters, SearchDirectorySettings searchSettings)
        {
            if (loginService.IsLoggedIn)
            {
                logger.Write(TraceEventType.Warning, "URI configuration request dropped: the user is logged in.");
                return;
            }

            logger.Write(TraceEventType.Information, "Applying {0} parameters from a URI configuration request.", parameters.Count);
            configService.HandleNewParams(parameters);
            if (searchSettings != null)
            {
                configService.HandleNewSearchDirectoryParams(searchSettings);
            }
        }
    }
}
