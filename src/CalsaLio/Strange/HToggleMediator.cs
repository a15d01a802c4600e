namespace CalsaLio.Strange
{
    /// <summary>
    /// Base for toggle mediators; subscribes OnClick on register and removes it on remove.
    /// </summary>
    public abstract class HToggleMediator<T> : HMediator<T> where T : HToggle
    {
        public override void OnRegister() => View.OnClick += OnClick;
        public override void OnRemove() => View.OnClick -= OnClick;

        /// <summary>
        /// Shows the starting value on the toggle.
        /// </summary>
        protected void Setup(bool value) => View.SetValue(value);

        protected abstract void OnClick(bool value);
    }
}
