// Stand-in for Prism 4's event aggregator (Microsoft.Practices.Prism.Events), written from the program's calls.
// UI-thread subscriptions are delivered through the Dispatcher of the thread that made the aggregator.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Threading;

namespace Microsoft.Practices.Prism.Events
{
    public enum ThreadOption
    {
        PublisherThread,
        UIThread,
        BackgroundThread
    }

    public class SubscriptionToken
    {
    }

    public class DataEventArgs<TData> : EventArgs
    {
        public DataEventArgs(TData value)
        {
            this.Value = value;
        }

        public TData Value { get; private set; }
    }

    public interface IEventAggregator
    {
        TEventType GetEvent<TEventType>() where TEventType : EventBase, new();
    }

    public class EventAggregator : IEventAggregator
    {
        private readonly Dictionary<Type, EventBase> events = new Dictionary<Type, EventBase>();
        private readonly Dispatcher uiDispatcher = Dispatcher.CurrentDispatcher;

        public TEventType GetEvent<TEventType>() where TEventType : EventBase, new()
        {
            lock (this.events)
            {
                EventBase existing;
                if (!this.events.TryGetValue(typeof(TEventType), out existing))
                {
                    existing = new TEventType { UIDispatcher = this.uiDispatcher };
                    this.events[typeof(TEventType)] = existing;
                }

                return (TEventType)existing;
            }
        }
    }

    public abstract class EventBase
    {
        private readonly List<Subscription> subscriptions = new List<Subscription>();

        internal Dispatcher UIDispatcher { get; set; }

        public virtual void Unsubscribe(SubscriptionToken token)
        {
            lock (this.subscriptions)
            {
                this.subscriptions.RemoveAll(s => s.Token == token);
            }
        }

        public virtual bool Contains(SubscriptionToken token)
        {
            lock (this.subscriptions)
            {
                return this.subscriptions.Any(s => s.Token == token);
            }
        }

        internal SubscriptionToken InternalSubscribe(Delegate action, Action<object> invoke, ThreadOption threadOption, Func<object, bool> filter)
        {
            var subscription = new Subscription { Action = action, Invoke = invoke, ThreadOption = threadOption, Filter = filter, Token = new SubscriptionToken() };
            lock (this.subscriptions)
            {
                this.subscriptions.Add(subscription);
            }

            return subscription.Token;
        }

        internal void InternalUnsubscribe(Delegate action)
        {
            lock (this.subscriptions)
            {
                // Removes every subscription made with this delegate, whereas Prism removes only
                // the first match.
                this.subscriptions.RemoveAll(s => s.Action.Equals(action));
            }
        }

        internal bool InternalContains(Delegate action)
        {
            lock (this.subscriptions)
            {
                return this.subscriptions.Any(s => s.Action.Equals(action));
            }
        }

        internal void InternalPublish(object payload)
        {
            List<Subscription> current;
            lock (this.subscriptions)
            {
                current = this.subscriptions.ToList();
            }

            foreach (var subscription in current)
            {
                if (subscription.Filter != null && !subscription.Filter(payload))
                {
                    continue;
                }

                var invoke = subscription.Invoke;
                Action call = () => invoke(payload);
                switch (subscription.ThreadOption)
                {
                    case ThreadOption.UIThread:
                        // Runs the call at once when already on the dispatcher's thread or when
                        // there is no dispatcher, whereas Prism always queues UI-thread deliveries
                        // with BeginInvoke.
                        if (this.UIDispatcher == null || this.UIDispatcher.CheckAccess())
                        {
                            call();
                        }
                        else
                        {
                            this.UIDispatcher.BeginInvoke(call);
                        }

                        break;
                    case ThreadOption.BackgroundThread:
                        ThreadPool.QueueUserWorkItem(o => call());
                        break;
                    default:
                        call();
                        break;
                }
            }
        }

        private class Subscription
        {
            public Delegate Action { get; set; }

            public Action<object> Invoke { get; set; }

            public ThreadOption ThreadOption { get; set; }

            public Func<object, bool> Filter { get; set; }

            public SubscriptionToken Token { get; set; }
        }
    }

    public class CompositePresentationEvent<TPayload> : EventBase
    {
        public SubscriptionToken Subscribe(Action<TPayload> action)
        {
            return this.Subscribe(action, ThreadOption.PublisherThread);
        }

        public SubscriptionToken Subscribe(Action<TPayload> action, ThreadOption threadOption)
        {
            return this.Subscribe(action, threadOption, false);
        }

        public SubscriptionToken Subscribe(Action<TPayload> action, bool keepSubscriberReferenceAlive)
        {
            return this.Subscribe(action, ThreadOption.PublisherThread, keepSubscriberReferenceAlive);
        }

        public SubscriptionToken Subscribe(Action<TPayload> action, ThreadOption threadOption, bool keepSubscriberReferenceAlive)
        {
            return this.Subscribe(action, threadOption, keepSubscriberReferenceAlive, null);
        }

        /// <summary>
        /// keepSubscriberReferenceAlive is ignored and every subscription holds a strong reference
        /// to the action, whereas Prism keeps only a weak reference when it is false. A null action
        /// is also accepted here, whereas Prism throws ArgumentNullException.
        /// </summary>
        public virtual SubscriptionToken Subscribe(Action<TPayload> action, ThreadOption threadOption, bool keepSubscriberReferenceAlive, Predicate<TPayload> filter)
        {
            return this.InternalSubscribe(action, o => action((TPayload)o), threadOption, filter == null ? (Func<object, bool>)null : o => filter((TPayload)o));
        }

        public virtual void Publish(TPayload payload)
        {
            this.InternalPublish(payload);
        }

        public virtual void Unsubscribe(Action<TPayload> subscriber)
        {
            this.InternalUnsubscribe(subscriber);
        }

        public virtual bool Contains(Action<TPayload> subscriber)
        {
            return this.InternalContains(subscriber);
        }
    }
}
