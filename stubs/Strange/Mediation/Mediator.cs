// Replacement for StrangeIoC written from the game's calls: the mediator base class.
using UnityEngine;

namespace strange.extensions.mediation.impl
{
    /// <summary>Added to a view's object by the context; finds its view itself.</summary>
    public class Mediator : MonoBehaviour
    {
        public virtual void OnRegister()
        {
        }

        /// <summary>Called when the view is destroyed, before the mediator is.</summary>
        public virtual void OnRemove()
        {
        }
    }
}
