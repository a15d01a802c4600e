/*
 * Privacy terms window that forwards its back button's click as OnBackButtonPress and lets its
 * mediator add labelled answer buttons from a prefab.
 */
using CalsaLio.Strange;
using CalsaLio.Utils.Extensions;
using CalsaLio.Windows;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace CalsaLio.GDPR.API.Windows
{
    /// <summary>
    /// Shows the privacy terms, with a back button and the answer buttons its mediator adds.
    /// </summary>
    public class TermsUpdateWindow : Window
    {
        [SerializeField] private HButton backButton;
        [SerializeField] private HButton buttonPrefab;
        [SerializeField] private Transform buttonsParent;

        public event UnityAction OnBackButtonPress;

        protected override void Awake()
        {
            base.Awake();
            // Subscribed once in Awake, so the event is wired before any click.
            backButton.OnClick += () => OnBackButtonPress.Dispatch();
        }

        public void AddButton(string label, UnityAction onClick)
        {
            // Each call adds a new button under buttonsParent; nothing removes earlier ones.
            var button = Instantiate(buttonPrefab, buttonsParent);
            button.GetComponentInChildren<Text>().text = label;
            button.OnClick += onClick;
        }
    }
}
