/*
 * Turns conference factory URI updates into enabling or disabling the AdhocConferences and
 * MergeCalls capabilities. Updates that arrive before ActivateHandler are only cached, with the
 * latest overwriting earlier ones. Activation resolves the capability manager from the service
 * locator and then replays the cached value if any update arrived.
 */
using System;
using DalteRix.Client.Library;
using Microsoft.Practices.ServiceLocation;

namespace FlarePolicy
{
    public class AuraPolicyRequirementHandler : IFlarePolicyRequirementHandler
    {
        /// <summary>
        /// Sentinel meaning that no update has arrived yet. An update carrying exactly this text
        /// looks the same and is not replayed on activation.
        /// </summary>
        private const string initConferenceFactoryUri = "N/A";

        public void ActivateHandler()
        {
            // Init runs first so that the replay below finds capabilityMgr set instead of throwing
            // MissingMemberException.
            Init();
            // The flag is set before the replay so that call applies the value rather than caching
            // it again.
            isActivated = true;

            if (initConferenceFactoryUri != cachedConferenceFactoryUri)
            {
                OnConferenceFactoryUriUpdated(cachedConferenceFactoryUri);
            }
        }

        public void DeActivateHandler()
        {
        }

        private void Init()
        {
            capabilityMgr = ServiceLocator.Current.GetInstance<IFlareCapabilityManager>();
        }

        public void OnConferenceFactoryUriUpdated(string newConferenceFactoryUri)
        {
            if (isActivated == false)
            {
                cachedConferenceFactoryUri = newConferenceFactoryUri;
                return;
            }

            if (capabilityMgr == null)
            {
                throw new MissingMemberException("Missing dependency:  Capability Manager is not initialized");
            }

            // A null, empty or whitespace-only value, such as " ", turns both capabilities off,
            // and any other text turns both on. The bool returned by SetEnabled is ignored.
            if (String.IsNullOrWhiteSpace(newConferenceFactoryUri))
            {
                capabilityMgr.SetEnabled(FlareCapabilityIdentifier.AdhocConferences, false);
                capabilityMgr.SetEnabled(FlareCapabilityIdentifier.MergeCalls, false);
            }
            else
            {
                capabilityMgr.SetEnabled(FlareCapabilityIdentifier.AdhocConferences, true);
                capabilityMgr.SetEnabled(FlareCapabilityIdentifier.MergeCalls, true);
            }
        }

        private IFlareCapabilityManager capabilityMgr;
        private String cachedConferenceFactoryUri = initConferenceFactoryUri;
        private bool isActivated = false;
    }
}
