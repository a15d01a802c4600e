using System;
using strange.extensions.context.impl;
using UnityEngine;

namespace CalsaLio.Strange
{
    /// <summary>
    /// Creates context T in Awake and starts it in Start unless autoStartContext is off.
    /// </summary>
    public abstract class HContextView<T> : ContextView where T : HContext
    {
        [SerializeField] private bool autoStartContext = true;
		
        /// <summary>
        /// T needs a constructor taking this view.
        /// </summary>
        protected virtual void Awake() => context = (T) Activator.CreateInstance(typeof(T), new object[] { this });

        private void Start()
        {
            if (autoStartContext)
                context.Start();
        }

        protected override void OnDestroy()
        {
            // Removes the context from the map so a destroyed one is not returned, unless a newer
            // one of its type took its place.
            base.OnDestroy();
            (context as HContext)?.RemoveFromMap();
        }
    }
}
