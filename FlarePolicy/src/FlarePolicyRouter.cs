/*
 * Chooses which policy is in force by publishing FlarePolicyChangedEvent with a policy name; the
 * coordinator performs the actual switch. SetDefaultPolicy announces "BaseFlarePolicy" and then
 * "AuraPolicy". The router also listens to the SparkManager engine. The first custom event
 * carrying more than one data item announces "IPOPolicy" and remembers it, so later such messages
 * publish nothing. HandleLogout then returns to "AuraPolicy" and clears the remembered info.
 */
using System;
using System.Linq;
using DalteRix.Client.Library;
using DalteRix.Client.Library.Events;
using Microsoft.Practices.Prism.Events;
using SparkManager;
using Microsoft.Practices.ServiceLocation;
using Microsoft.Practices.Unity;

namespace FlarePolicy
{
    public class FlarePolicyRouter:IFlarePolicyRouter
    {
        IEventAggregator eventAggregator;
        FlarePolicyInfo ipoPolicyInfo;
        /// <summary>
        /// The setter lets callers set or clear the remembered info directly. This changes whether
        /// the next qualifying engine message publishes and whether logout switches back.
        /// </summary>
        public FlarePolicyInfo IpoPolicyInfo
        {
            get { return ipoPolicyInfo; }
            set { ipoPolicyInfo = value; }
        }
        IEngine engine;

        public FlarePolicyRouter(IEventAggregator eventAggregator)
        {
            this.eventAggregator = eventAggregator;
            // The engine is resolved once, at construction. Its MessageReceived event keeps a
            // reference to this router for as long as the engine lives.
            engine = ServiceLocator.Current.GetInstance<IUnityContainer>().Resolve<IEngine>();
            engine.MessageReceived += new EventHandler<SparkManager.ReceivedEventArgs>(this.Engine_MessageReceived);

        }

        public void HandleLogout()
        {
            if (ipoPolicyInfo != null)
            {
                // Publishes before clearing the remembered info. When it is already null, logout
                // publishes nothing.
                SetAuraPolicy();
                ipoPolicyInfo = null;
            }


        }


        public void SetDefaultPolicy()
        {
            SetBasePolicy();
            SetAuraPolicy();
        }

        private void Engine_MessageReceived(object sender, SparkManager.ReceivedEventArgs args)
        {
            SparkManager.BaseMessage msg = args.msg;
            
            if (msg is SparkManager.CustomEvent)
            {
                SparkManager.CustomEvent customEvent = (SparkManager.CustomEvent)msg;
                
                // Messages whose eventData has zero or one item are ignored. For example, a custom
                // event with two items and no remembered info publishes "IPOPolicy" once.
                if (customEvent.eventData.Count() > 1)
                {
                    // The remembered info acts as a latch, so repeated qualifying messages do not
                    // publish the same switch again.
                    if (ipoPolicyInfo == null)
                    {
                        ipoPolicyInfo = new FlarePolicyInfo(){PolicyName="IPOPolicy"};
                        eventAggregator.GetEvent<FlarePolicyChangedEvent>().Publish(ipoPolicyInfo);
                    }

                }
                    
                
            }

        }

        private void SetAuraPolicy()
        {
            FlarePolicyInfo auraPolicyInfo = new FlarePolicyInfo() { PolicyName = "AuraPolicy" };
            eventAggregator.GetEvent<FlarePolicyChangedEvent>().Publish(auraPolicyInfo);

        }

        private void SetBasePolicy()
        {
            FlarePolicyInfo basePolicyInfo = new FlarePolicyInfo() { PolicyName = "BaseFlarePolicy" };
            eventAggregator.GetEvent<FlarePolicyChangedEvent>().Publish(basePolicyInfo);

        }
        

    }
}
