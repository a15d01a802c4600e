/*
 * Base mediator for HButton views. It subscribes the abstract OnClick to the view's click event on
 * register and unsubscribes it on remove.
 */
using CalsaLio.GDPR.API;

namespace CalsaLio.Strange
{
    public abstract class HButtonMediator<T> : HMediator<T> where T : HButton
    {
        public override void OnRegister() => View.OnClick += OnClick;
        public override void OnRemove() => View.OnClick -= OnClick;

        protected abstract void OnClick();

        protected virtual void Show() => View.Show();
        protected virtual void Hide() => View.Hide();
    }
}
