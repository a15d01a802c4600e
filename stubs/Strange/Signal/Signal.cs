// Replacement for StrangeIoC written from the game's calls: signals with zero, one or two payload values.
using System;
using System.Collections.Generic;
using strange.extensions.signal.api;

namespace strange.extensions.signal.impl
{
    /// <summary>
    /// Each listener is kept once; dispatch works on copies, so listeners may add or remove
    /// listeners while it runs. Once-listeners are dropped before they are called.
    /// </summary>
    public abstract class BaseSignal<TAction> : ISignal where TAction : class
    {
        private readonly List<TAction> listeners = new List<TAction>();
        private readonly List<TAction> onceListeners = new List<TAction>();
        private readonly List<Action<object[]>> payloadListeners = new List<Action<object[]>>();

        public void AddListener(TAction callback)
        {
            AddUnique(listeners, callback);
        }

        public void AddOnce(TAction callback)
        {
            AddUnique(onceListeners, callback);
        }

        /// <summary>Removes the callback as listener and as once-listener.</summary>
        public void RemoveListener(TAction callback)
        {
            listeners.Remove(callback);
            onceListeners.Remove(callback);
        }

        public abstract List<Type> GetTypes();

        void ISignal.AddPayloadListener(Action<object[]> listener)
        {
            AddUnique(payloadListeners, listener);
        }

        void ISignal.RemovePayloadListener(Action<object[]> listener)
        {
            payloadListeners.Remove(listener);
        }

        /// <summary>The listeners, then the once-listeners, which are dropped.</summary>
        protected List<TAction> TakeListeners()
        {
            List<TAction> all = new List<TAction>(listeners);
            all.AddRange(onceListeners);
            onceListeners.Clear();
            return all;
        }

        protected void NotifyPayloadListeners(params object[] payload)
        {
            foreach (Action<object[]> listener in payloadListeners.ToArray())
                listener(payload);
        }

        private static void AddUnique<TItem>(List<TItem> list, TItem item) where TItem : class
        {
            if (item != null && !list.Contains(item))
                list.Add(item);
        }
    }

    public class Signal : BaseSignal<Action>
    {
        /// <summary>
        /// A callback added through this event is kept once, and a null one is skipped, because the
        /// add goes through AddListener; in StrangeIoC, Listener is a plain event, so += there adds
        /// a repeated callback again.
        /// </summary>
        public event Action Listener
        {
            add { AddListener(value); }
            remove { RemoveListener(value); }
        }

        public event Action OnceListener
        {
            add { AddOnce(value); }
            remove { RemoveListener(value); }
        }

        public void Dispatch()
        {
            foreach (Action listener in TakeListeners())
                listener();
            NotifyPayloadListeners();
        }

        public override List<Type> GetTypes()
        {
            return new List<Type>();
        }
    }

    public class Signal<T> : BaseSignal<Action<T>>
    {
        public event Action<T> Listener
        {
            add { AddListener(value); }
            remove { RemoveListener(value); }
        }

        public event Action<T> OnceListener
        {
            add { AddOnce(value); }
            remove { RemoveListener(value); }
        }

        public void Dispatch(T value)
        {
            foreach (Action<T> listener in TakeListeners())
                listener(value);
            NotifyPayloadListeners(value);
        }

        public override List<Type> GetTypes()
        {
            return new List<Type> { typeof(T) };
        }
    }

    public class Signal<T, U> : BaseSignal<Action<T, U>>
    {
        public event Action<T, U> Listener
        {
            add { AddListener(value); }
            remove { RemoveListener(value); }
        }

        public event Action<T, U> OnceListener
        {
            add { AddOnce(value); }
            remove { RemoveListener(value); }
        }

        public void Dispatch(T value1, U value2)
        {
            foreach (Action<T, U> listener in TakeListeners())
                listener(value1, value2);
            NotifyPayloadListeners(value1, value2);
        }

        public override List<Type> GetTypes()
        {
            return new List<Type> { typeof(T), typeof(U) };
        }
    }
}
