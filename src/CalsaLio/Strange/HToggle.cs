using CalsaLio.Utils.Extensions;
using strange.extensions.mediation.impl;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace CalsaLio.Strange
{
    /// <summary>
    /// Toggle view; reports each change of its toggle.
    /// </summary>
    [RequireComponent(typeof(Toggle))]
    public class HToggle : View
    {
        private Toggle myToggle;

        public Toggle MyToggle => myToggle == null ? myToggle = GetComponent<Toggle>() : myToggle;

        public event UnityAction<bool> OnClick;

        protected virtual void OnEnable() => MyToggle.onValueChanged.AddListener(TriggerClick);
        protected virtual void OnDisable() => MyToggle.onValueChanged.RemoveListener(TriggerClick);

        public void TriggerClick(bool value) => OnClick.Dispatch(value);

        /// <summary>
        /// Shows the value without reporting it as a change.
        /// </summary>
        public void SetValue(bool value) => MyToggle.SetIsOnWithoutNotify(value);
    }
}
