using CalsaLio.Windows;
using UnityEngine;
using UnityEngine.UI;

namespace CalsaLio.Quit
{
    /// <summary>
    /// Asks whether to leave the game; its quit button closes the application.
    /// </summary>
    public class QuitWindow : Window
    {
        [SerializeField] private Button quitButton;

        protected override void Awake()
        {
            base.Awake();
            quitButton.onClick.AddListener(Application.Quit);
        }
    }
}
