/*
 * Strange MVCS context base that keeps one static entry per concrete context type, so
 * GetContext<T> returns the most recently constructed instance of that type. It swaps the default
 * command binder for a signal command binder and binds three lifecycle signals as singletons.
 * These signals are dispatched around the binding step and after launch.
 */
using System;
using System.Collections.Generic;
using JetBrains.Annotations;
using strange.extensions.command.api;
using strange.extensions.command.impl;
using strange.extensions.context.impl;
using strange.extensions.mediation.api;
using strange.extensions.mediation.impl;
using UnityEngine;

namespace CalsaLio.Strange
{
    [UsedImplicitly(ImplicitUseKindFlags.InstantiatedNoFixedConstructorSignature)]
    public abstract class HContext : MVCSContext
    {
        /// <summary>
        /// Static, so entries outlive the contexts that made them until RemoveFromMap runs. A
        /// second context of the same type overwrites the first.
        /// </summary>
        private static readonly Dictionary<Type, HContext> contextMap = new Dictionary<Type, HContext>();

        protected HContext(MonoBehaviour view) : base(view, true)
        {
            contextMap[GetType()] = this;
        }

        public static T GetContext<T>() where T : HContext
        {
            Type key = typeof(T);
            // The lookup uses the exact type, so a context of a subclass of T is not found by
            // GetContext<T>.
            return contextMap.ContainsKey(key) ? contextMap[key] as T : null;
        }

        //Unbind the default EventCommandBinder and rebind the SignalCommandBinder
        protected override void addCoreComponents()
        {
            base.addCoreComponents();
            // Unbinding first means ICommandBinder resolves to the signal binder instead of the
            // one the base class bound.
            injectionBinder.Unbind<ICommandBinder>();
            injectionBinder.Bind<ICommandBinder>().To<SignalCommandBinder>().ToSingleton();
            injectionBinder.Bind<HMapContextBindingsSignal>().ToSingleton();
            injectionBinder.Bind<HPostContextBindingsSignal>().ToSingleton();
            injectionBinder.Bind<HLaunchContextSignal>().ToSingleton();
        }

        protected override void postBindings()
        {
            // Listeners to the map signal run before base postBindings, and listeners to the post
            // signal run after it.
            injectionBinder.GetInstance<HMapContextBindingsSignal>().Dispatch();
            base.postBindings();
            injectionBinder.GetInstance<HPostContextBindingsSignal>().Dispatch();
        }

        public override void Launch()
        {
            base.Launch();
            // The launch signal is dispatched only after the base launch has finished.
            injectionBinder.GetInstance<HLaunchContextSignal>().Dispatch();
        }

        /// <summary>
        /// Removes this context only while it is the one registered, so a newer one stays.
        /// </summary>
        public void RemoveFromMap()
        {
            if (contextMap.TryGetValue(GetType(), out var registered) && registered == this)
                contextMap.Remove(GetType());
        }
    }
}
