/*
 * Abstract base for a request that carries a BaseRequest message, a FlowMessage and a response
 * status, all settable by callers. Each instance resolves its IEngine once, at construction, and
 * exposes it only to subclasses, which implement the sending.
 */
using Microsoft.Practices.ServiceLocation;
using Microsoft.Practices.Unity;
using Flare.SessionService;
using Flare.Framework.Base;
using Flare.Framework.Enums;
using SparkManager;

namespace Flare.SessionService
{
    public abstract class GenericRequest 
    {
        #region Private Members
        private BaseRequest _sparkMessage;

        private FlowMessage _flowMessage;

        private SparkResponseStatusType _requestResponse;

        private readonly IEngine engine;
        
        #endregion

        /// <summary>
        /// Subclasses perform the send and report its outcome as a bool.
        /// </summary>
        abstract public bool SendRequest();

        #region Public Properties
        public BaseRequest SparkMessage
        {
            get { return _sparkMessage; }
            set { _sparkMessage = value; }
        }

        public FlowMessage FlowMessage
        {
            get { return _flowMessage; }
            set { _flowMessage = value; }
        }

        public SparkResponseStatusType RequestResponse
        {
            get { return _requestResponse; }
            set { _requestResponse = value; }
        }

        protected IEngine Engine {
            get {
                return engine;
            }
        }
        
        #endregion

        #region Class Constructors

        public GenericRequest()
        {
            // ServiceLocator.Current must already hold a Unity container that can resolve IEngine,
            // or constructing any subclass fails.
            engine = ServiceLocator.Current.GetInstance<IUnityContainer>().Resolve<IEngine>();
        }

        #endregion
    }
}
