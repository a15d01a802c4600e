using strange.extensions.mediation.impl;

namespace CalsaLio.Strange
{
    /// <summary>
    /// Base for mediators. The view is looked up on the same object, so one mediator type can
    /// serve every subclass of T it is bound to.
    /// </summary>
    public abstract class HMediator<T> : Mediator where T : View
    {
        private T view;

        protected T View => view ? view : view = GetComponent<T>();
    }
}
