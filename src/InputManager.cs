using System;
using CalsaLio.API;
using UnityEngine;

/// <summary>
/// Reads the touch screen, counts the taps and tells its subscribers each time a touch begins.
/// </summary>
public class InputManager : MonoBehaviour
{
    private static event Action TouchBegan = delegate { };

    public static void SubscribeToTouchBegin(Action onTouchBegin)
    {
        TouchBegan += onTouchBegin;
    }

    public static void UnsubscribeToTouchBegin(Action onTouchBegin)
    {
        TouchBegan -= onTouchBegin;
    }

    private void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            HApi.Gameplay.CountTap();
            TouchBegan();
        }
    }
}
