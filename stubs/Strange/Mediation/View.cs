// Replacement for StrangeIoC written from the game's calls: the view base class.
using System;
using System.Collections.Generic;
using strange.extensions.context.impl;
using UnityEngine;

namespace strange.extensions.mediation.impl
{
    /// <summary>
    /// Registers with the nearest ContextView up the hierarchy whose context is set, at Awake, or
    /// at Start with the first context as fallback; unregisters when destroyed.
    /// </summary>
    public class View : MonoBehaviour
    {
        [NonSerialized] internal readonly List<Component> mediators = new List<Component>();
        [NonSerialized] private MVCSContext registeredContext;

        protected virtual void Awake()
        {
            Register(false);
        }

        protected virtual void Start()
        {
            if (registeredContext == null)
                Register(true);
        }

        protected virtual void OnDestroy()
        {
            MVCSContext context = registeredContext;
            registeredContext = null;
            if (context != null)
                context.RemoveView(this);
        }

        private void Register(bool orFirstContext)
        {
            MVCSContext context = null;
            for (Transform current = transform; current != null && context == null; current = current.parent)
            {
                ContextView contextView = current.GetComponent<ContextView>();
                if (contextView != null)
                    context = contextView.context as MVCSContext;
            }
            if (context == null && orFirstContext)
                context = CrossContext.First as MVCSContext;
            registeredContext = context;
            if (context != null)
                context.AddView(this);
        }
    }
}
