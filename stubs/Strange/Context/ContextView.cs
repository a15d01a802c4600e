// Replacement for StrangeIoC written from the game's calls: the behaviour that holds a context.
using System;
using strange.extensions.context.api;
using UnityEngine;

namespace strange.extensions.context.impl
{
    public class ContextView : MonoBehaviour
    {
        [NonSerialized] private IContext contextValue;

        public IContext context
        {
            get { return contextValue; }
            set { contextValue = value; }
        }

        /// <summary>Removes the context; its views are left as they are.</summary>
        protected virtual void OnDestroy()
        {
            if (contextValue is Context)
                ((Context)contextValue).Remove();
        }
    }
}
