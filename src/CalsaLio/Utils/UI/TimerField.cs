using System;
using UnityEngine;
using UnityEngine.UI;

namespace CalsaLio.Utils.UI
{
    /// <summary>
    /// Shows a time left as hours, minutes and seconds.
    /// </summary>
    [RequireComponent(typeof(Text))]
    public class TimerField : MonoBehaviour
    {
        public void SetTime(TimeSpan time) => GetComponent<Text>().text = time.ToString(@"hh\:mm\:ss");
    }
}
