/*
 * Shows the player's combo multiplier as "x" text, pops it with a scale curve whenever the count
 * rises, fades every child graphic in or out, and fills a progress image with the time left before
 * the combo decays. Each frame it reads Player.Ref, falling back to a count of 1 and no decay when
 * there is no player. It compares the count with the value stored on the previous frame to detect
 * increases.
 */
using UnityEngine;
using UnityEngine.UI;

public class ComboUI : GameBehaviour
{
    [SerializeField] private Image _progresImage;
    [SerializeField] private float _colorSpeed = 1;

    [SerializeField] private Transform _transformToScale;
    [SerializeField] private AnimationCurve _animationCurve = new AnimationCurve();

    private Text _text;

    private float _lastTimeAnimated;
    private int _lastComboCount;
    private MaskableGraphic[] _graphics;

    private Transform CachedTransform { get; set; }
    
    /// <summary>
    /// A combo of 1 is the base multiplier, so the widget hides at x1 and while paused.
    /// </summary>
    private bool IsVisible { get { return !GameController.IsPaused && ComboCount > 1; } }
    /// <summary>
    /// Falling back to 1 keeps the widget hidden when no player exists.
    /// </summary>
    private int ComboCount { get { return !Player.Ref ? 1 : Player.Ref.ComboCount; } }
    
    private Color TargetColor { get { return Color.white * TargetAlpha; } }
    private float TargetAlpha { get { return !IsVisible ? 0 : 1; } }

    private void Awake()
    {
        base.Awake();

        CachedTransform = transform;
        _graphics = GetComponentsInChildren<MaskableGraphic>();
        _text = GetComponentInChildren<Text>();
    }

    private void Start()
    {
        base.Start();
        // Seeding the stored count here stops the first Update from seeing a rise from 0 and
        // popping.
        StoreLastComboCount();
    }

    private void Update()
    {
        UpdateComboText();

        // The curve is sampled at seconds since the last increase: a rise at t=10 gives
        // Evaluate(0.25) at t=10.25.
        _transformToScale.localScale = Vector3.one * _animationCurve.Evaluate(Time.time - _lastTimeAnimated);

        foreach (var graphic in _graphics)
        {
            // Re-issued every frame toward 0 or 1, so a visibility change starts fading within a
            // frame.
            graphic.CrossFadeAlpha(TargetAlpha, _colorSpeed, false);
        }

        // The bar empties as decay progresses: a decay percent of 0.25 leaves it 0.75 full.
        _progresImage.fillAmount = 1 - (!Player.Ref ? 0 : Player.Ref.ComboDecayPercent);
    }

    private void UpdateComboText()
    {
        _text.text = "x" + ComboCount;

        // Only increases trigger the pop; drops just update the text.
        if (_lastComboCount < ComboCount)
        {
            AnimateScaling();
        }

        StoreLastComboCount();
    }

    private void AnimateScaling()
    {
        _lastTimeAnimated = Time.time;
    }

    private void StoreLastComboCount()
    {
        _lastComboCount = ComboCount;
    }
}
