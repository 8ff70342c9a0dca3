/*
 * Fake turns a list of interfaces into one transparent proxy, and every call on it runs through
 * Invoke. A handler registered under the member's name answers the call. Otherwise, Equals and
 * GetHashCode work by proxy identity, and other members return the default of their return type.
 * CanCastTo lets the proxy be cast to any listed interface, not only the first one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;

namespace DalteRix.Tests.Services
{
    /// <summary>
    /// Stand-in objects for the large service interfaces the services are built with: every
    /// member returns its type's default unless a handler for its name is given (property
    /// getters are named get_X). One object can stand for several interfaces.
    /// </summary>
    internal sealed class Fake : RealProxy, IRemotingTypeInfo
    {
        private readonly Type[] interfaces;
        /// <summary>
        /// Handlers are keyed by plain member name, so one handler answers every overload of that
        /// name; event subscriptions arrive as add_X, with the delegate in the arguments.
        /// </summary>
        private readonly Dictionary<string, Func<object[], object>> handlers;

        private Fake(Type[] interfaces, Dictionary<string, Func<object[], object>> handlers)
            : base(interfaces[0])
        {
            this.interfaces = interfaces;
            this.handlers = handlers;
        }

        public string TypeName { get; set; }

        public static T Of<T>(Dictionary<string, Func<object[], object>> handlers = null, params Type[] more)
        {
            // T comes first because the base proxy is built on interfaces[0].
            var all = new[] { typeof(T) }.Concat(more).ToArray();
            return (T)new Fake(all, handlers ?? new Dictionary<string, Func<object[], object>>()).GetTransparentProxy();
        }

        public bool CanCastTo(Type fromType, object o)
        {
            return this.interfaces.Any(i => fromType.IsAssignableFrom(i));
        }

        public override IMessage Invoke(IMessage msg)
        {
            var call = (IMethodCallMessage)msg;
            var method = (MethodInfo)call.MethodBase;
            object result;
            Func<object[], object> handler;
            if (this.handlers.TryGetValue(method.Name, out handler))
            {
                result = handler(call.Args);
                // A handler's return value is dropped for void members, so assignment-style
                // handlers, such as an event capture, can be used as they are.
                if (method.ReturnType == typeof(void))
                {
                    result = null;
                }
            }
            else if (method.Name == "GetHashCode")
            {
                result = RuntimeHelpers.GetHashCode(this);
            }
            else if (method.Name == "Equals")
            {
                result = call.Args[0] != null && RemotingServices.IsTransparentProxy(call.Args[0]) && RemotingServices.GetRealProxy(call.Args[0]) == this;
            }
            else if (method.ReturnType.IsValueType && method.ReturnType != typeof(void))
            {
                // Value types get their zero value, for example false for bool and 0 for int;
                // reference types, strings included, fall to null below.
                result = Activator.CreateInstance(method.ReturnType);
            }
            else
            {
                result = null;
            }

            // No out arguments are returned, so out and ref parameters stay unset.
            return new ReturnMessage(result, null, 0, call.LogicalCallContext, call);
        }
    }
}
