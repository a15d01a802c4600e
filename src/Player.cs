/*
 * Drives the player character: a touch sends it from the current slot toward the next, FixedUpdate
 * moves it there, and touching the next slot's trigger advances the map, adds score and raises
 * events. The combo rises when a jump starts within ComboTreshold seconds of the last planet
 * reach. It falls by ComboDecayAmount for each ComboDecayDuration spent standing on a planet.
 * ColorChanger.Percent, eased toward the combo level, drives the tint, the looping combo sound and
 * the trail emission. Enemy hits either grant a shield, record a near miss, bounce the player back
 * using up the shield, or end the game.
 */
using System;
using System.Linq;
using CalsaLio.API;
using UnityEngine;

public class Player : GameBehaviour
{
    private const string ShieldTag = "Shield";
    /// <summary>
    /// One of these texts pops up on landing after a near miss.
    /// </summary>
    private static readonly string[] CloseMessages = { "Close!", "Wow!", "Almost!", "Oh...", "So close" };

    public event Action JumpedSlow = delegate { };
    public event Action JumpedFast = delegate { };
    public event Action ReachedPlanet = delegate { };
    public event Action Bounced = delegate { };

    /// <summary>
    /// Each physics step moves by a fraction of the remaining distance plus a fixed step.
    /// </summary>
    [SerializeField] private float _jumpLerpFactor = 10;
    [SerializeField] private float _jumpMoveSpeed = 10;

    [SerializeField] private ParticleSystem _rebornEffect;
    [SerializeField] private ParticleSystem _deathEffect;
    [SerializeField] private ParticleSystem _shieldBreakEffect;
    [SerializeField] private ParticleSystem _shieldParticle;
    [SerializeField] private ParticleSystem _comboTailParticle;

    [SerializeField] private float _comboColorSpeed = 2;

    [SerializeField] private Collider2D _closeDetector;

    /// <summary>
    /// Set in Awake; ComboUI reads the combo and decay values through it.
    /// </summary>
    public static Player Ref { get; private set; }

    public Transform CachedTransform { get; set; }
    public int ScoreMultiplier => ComboCount;
    public Slot CurrentSlot { get { return MapController.CurrentSlot; } }
    public Slot NextSlot { get { return MapController.NextSlot; } }

    private Slot _goal;
    private Rigidbody2D _rigidbody;

    private int _shieldCount;
    private int _comboCount;
    private float _lastPlanetReachTime;
    private float _comboDecayTimer;

    private RotateParticlesFacingTarget _rotateParticlesFacingTarget;
    private ColorChanger _colorChanger;

    private ParticleSystem.EmissionModule _comboTrailParticleEmission;
    private Vector2 _closePosition;
    /// <summary>
    /// Emission rates captured at Start are the maxima that the trail scales up to at full combo.
    /// </summary>
    private float _comboTrailEmissionOverTime;
    private float _comboTrailEmissionOverDistance;
    private AudioSource _comboLoopSource;

    /// <summary>
    /// This is the fraction of the decay interval already elapsed; with a duration of 4 and a timer
    /// of 1 it is 0.25.
    /// </summary>
    public float ComboDecayPercent
    {
        get { return _comboDecayTimer / ComboConfig.Ref.ComboDecayDuration; }
    }

    private AudioManager.SoundSetting _comboLoopSettings;

    public int ShieldCount
    {
        get { return _shieldCount; }
        // Shield effects change only when crossing zero, and the stored value is clamped to 0..1,
        // so a second pickup stays at 1.
        private set
        {
            if (_shieldCount > 0 && value <= 0)
            {
                SetShieldParticleActive(false);
                Effects.Ref.PlayParticleEffect(_shieldBreakEffect, CachedTransform.position);
            }
            if (_shieldCount <= 0 && value > 0)
            {
                SetShieldParticleActive(true);
            }

            _shieldCount = Mathf.Clamp(value, 0, 1);
        }
    }

    public int ComboCount
    {
        // The getter lifts anything below 1 (such as the initial 0) to 1, so the score multiplier
        // never drops under 1.
        get { return _comboCount < 1 ? _comboCount = 1 : _comboCount; }
        private set
        {
            // Setting 0 after a hit stores 1, and the popup shows only on rises.
            value = Mathf.Clamp(value, 1, ComboConfig.Ref.MaxCombo);
            if (_comboCount < value)
            {
                Popups.ShowPopup("x" + value, CachedTransform.position, Popups.PopupType.Combo);
            }

            _comboCount = value;
        }
    }

    protected override void Awake()
    {
        // Ref is assigned before base.Awake runs.
        Ref = this;
        base.Awake();

        CachedTransform = transform;
        _rigidbody = GetComponent<Rigidbody2D>();

        _rotateParticlesFacingTarget = GetComponentInChildren<RotateParticlesFacingTarget>();
        _colorChanger = GetComponentInChildren<ColorChanger>();
    }

    protected override void Start()
    {
        base.Start();

        InputManager.SubscribeToTouchBegin(OnTouchBegin);
        GameController.GameContinued += OnContinue;
        GameController.GameStarted += OnStart;
        RepositionAtCurrentPlanet();

        _comboTrailParticleEmission = _comboTailParticle.emission;
        _comboTrailEmissionOverTime = _comboTrailParticleEmission.rateOverTimeMultiplier;
        _comboTrailEmissionOverDistance = _comboTrailParticleEmission.rateOverDistanceMultiplier;
    }

    private bool IsJumping { get; set; }
    private bool IsBouncing { get; set; }
    private bool WasClose { get; set; }
    /// <summary>
    /// The player dies on a hit unless immortal or holding a shield.
    /// </summary>
    private bool WillDieOnCollision { get { return !GameController.IsPlayerImmortal && !(_shieldCount > 0); } }
    /// <summary>
    /// A bounce also sets IsJumping, so no new jump starts until the player lands.
    /// </summary>
    private bool CanJump { get { return NextSlot && !IsJumping; } }
    private bool IsPlaying { get { return !GameController.IsPaused && !GameController.IsLost; } }

    private void RepositionAtCurrentPlanet()
    {
        CachedTransform.position = CurrentSlot.transform.position;
    }

    private void OnStart()
    {
        // In skip mode the first jump is automatic and a shield is granted; ReachNext then chains
        // the following jumps.
        if (GameController.IsSkippingLevels)
        {
            TryJumpToNext();
            ShieldCount = 1;
        }

        CreateComboLoopSound();
    }

    private void OnContinue()
    {
        // Die disabled the object, so continuing puts it back on the current slot and re-enables
        // it with a fresh shield.
        RepositionAtCurrentPlanet();
        gameObject.SetActive(true);
        Effects.Ref.PlayParticleEffect(_rebornEffect, CachedTransform.position);
        AudioManager.Ref.PlaySound(AudioManager.Sound.Rebirth);

        ShieldCount = 1;
        CreateComboLoopSound();
    }

    private void OnDestroy()
    {
        StopComboLoopSound();
        InputManager.UnsubscribeToTouchBegin(OnTouchBegin);
    }

    private void OnTouchBegin()
    {
        if (!IsPlaying || GameController.IsSkippingLevels)
        {
            return;
        }

        TryJumpToNext();
    }

    private bool TryJumpToNext()
    {
        if (!CanJump)
        {
            return false;
        }

        _goal = NextSlot;
        JumpToGoal();
        AudioManager.Ref.PlaySound(AudioManager.Sound.Jump);

        // A jump counts as fast only after the game has started and the combo actually rose.
        if (GameController.IsGameStarted && TryIncrementCombo())
        {
            JumpedFast();
        }
        else
        {
            JumpedSlow();
        }

        return true;
    }

    private void JumpToGoal()
    {
        IsJumping = true;
    }

    private bool TryIncrementCombo()
    {
        if (GameController.IsSkippingLevels)
        {
            return false;
        }

        // With a threshold of 0.5 and a reach at t=3.0, a jump at 3.4 raises the combo and one at
        // 3.6 does not.
        if ((Time.time - _lastPlanetReachTime) < ComboConfig.Ref.ComboTreshold)
        {
            ComboCount += 1;
            AudioManager.Ref.PlaySound(AudioManager.Sound.Combo, (ComboCount - 1));

            return true;
        }

        return false;
    }

    private void CreateComboLoopSound()
    {
        // A null source skips the loop sound; Update guards every use of it.
        _comboLoopSource = AudioManager.Ref.GetEmptyAudioSource();
        if (_comboLoopSource == null)
        {
            return;
        }

        _comboLoopSettings = AudioManager.Ref.GetSoundSetting(AudioManager.Sound.ComboLoop);

        _comboLoopSource.loop = true;
        // Starts silent; Update sets volume and pitch from the combo percent.
        _comboLoopSource.volume = 0;
        _comboLoopSource.clip = _comboLoopSettings.Clips.FirstOrDefault();
        _comboLoopSource.Play();
    }

    private void StopComboLoopSound()
    {
        if (_comboLoopSource)
        {
            _comboLoopSource.Stop();
            _comboLoopSource.loop = false;
        }
    }

    private void Update()
    {
        if (!IsJumping)
        {
            // Decay only builds up while standing on a planet. With a duration of 2, a timer of
            // 2.3 keeps 0.3 and the combo drops by ComboDecayAmount.
            _comboDecayTimer += Time.deltaTime;

            var comboDecayDuration = ComboConfig.Ref.ComboDecayDuration;
            if (_comboDecayTimer >= comboDecayDuration)
            {
                _comboDecayTimer %= comboDecayDuration;
                ComboCount -= ComboConfig.Ref.ComboDecayAmount;
            }
        }


        // At combo 1 the timer is held at 0, so nothing decays and the bar stays full.
        if (ComboCount <= 1)
        {
            _comboDecayTimer = 0;
        }

        _rotateParticlesFacingTarget.Target = NextSlot.CachedTransform;
        // The target is (combo − decay − 1)/(MaxCombo − 1); with MaxCombo 5, combo 3 and decay 0.5
        // this gives 1.5/4 = 0.375. The value moves toward it at _comboColorSpeed per second.
        _colorChanger.Percent = Mathf.MoveTowards(_colorChanger.Percent, (_comboCount - ComboDecayPercent - 1) / (ComboConfig.Ref.MaxCombo - 1), _comboColorSpeed * Time.deltaTime);

        if (_comboLoopSource)
        {
            // Sound volume and pitch and trail emission all follow the same eased percent, so they
            // rise together with the combo.
            _comboLoopSource.volume = Mathf.Lerp(_comboLoopSettings.VolumeRange.min,
                _comboLoopSettings.VolumeRange.max, _colorChanger.Percent);
            _comboLoopSource.pitch = Mathf.Lerp(_comboLoopSettings.PitchRange.min,
                _comboLoopSettings.PitchRange.max, _colorChanger.Percent);
        }

        _comboTrailParticleEmission.rateOverDistanceMultiplier = Mathf.Lerp(0,
            _comboTrailEmissionOverDistance, _colorChanger.Percent);
        _comboTrailParticleEmission.rateOverTimeMultiplier = Mathf.Lerp(0,
            _comboTrailEmissionOverTime, _colorChanger.Percent);
    }

    private void FixedUpdate()
    {
        if (!IsPlaying)
        {
            return;
        }

        // After landing, _goal is cleared and then reset to CurrentSlot here, which holds the
        // player on its planet. Inside FixedUpdate, Time.deltaTime returns the fixed step.
        if (_goal)
        {
            var nextPosition = Vector3.Lerp(CachedTransform.position, _goal.Position, _jumpLerpFactor * Time.deltaTime);
            // The lerp alone would only approach the goal; adding a constant step lets the player
            // arrive exactly.
            nextPosition = Vector3.MoveTowards(nextPosition, _goal.Position, _jumpMoveSpeed * Time.deltaTime);
            _rigidbody.position = nextPosition;
        }
        else
        {
            _goal = CurrentSlot;
        }
    }

    public void CollidedWithEnemy(Collider2D collider, Enemy enemy)
    {
        // Shield-tagged enemies are pickups and are collected whether or not the player is
        // jumping.
        if (enemy.CompareTag(ShieldTag))
        {
            ShieldCount += 1;
            AudioManager.Ref.PlaySound(AudioManager.Sound.ShieldOn);
            enemy.CollideWithPlayer();
            return;
        }

        // Hits count only mid-jump, and not during a bounce or in skip mode.
        if (IsJumping && !IsBouncing && !GameController.IsSkippingLevels)
        {
            // Touching only the close detector marks a near miss and keeps the enemy's position
            // for the popup.
            if (collider == _closeDetector)
            {
                WasClose = true;
                _closePosition = enemy.Position;
            }
            else
            {
                // Nudges the enemy 0.1 units away from the player before its own collision
                // handling.
                enemy.Position += (enemy.Position - (Vector2)CachedTransform.position).normalized * 0.1f;
                enemy.CollideWithPlayer();

                if (WillDieOnCollision)
                {
                    Die();
                }
                else
                {
                    BounceBack();
                }

                // The combo resets to 1, and moving the reach time back 100 s keeps the next jump
                // outside the combo window.
                ComboCount = 0;
                _lastPlanetReachTime -= 100;
            }
        }
    }

    private void OnTriggerStay2D(Collider2D other)
    {
        // Forwarding Stay catches a landing on a trigger that is already overlapping, such as
        // bouncing back onto the current slot.
        OnTriggerEnter2D(other);
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        var slot = other.GetComponent<Slot>();
        if (slot == null)
        {
            return;
        }

        // Jump flags clear before ReachNext, so the skip-mode TryJumpToNext inside it passes
        // CanJump.
        if (_goal == slot)
        {
            IsJumping = false;
            IsBouncing = false;
        }

        if (NextSlot == slot)
        {
            ReachNext();
        }

        // Contact with any slot clears the near-miss flag once ReachNext has used it.
        WasClose = false;
    }

    private void Die()
    {
        StopComboLoopSound();
        
        Effects.Ref.PlayParticleEffect(_deathEffect, CachedTransform.position);
        // Clearing the goal and disabling the object stop all movement until OnContinue.
        _goal = null;
        gameObject.SetActive(false);
        ShieldCount = 0;
        ComboCount = 1;
        AudioManager.Ref.PlaySound(AudioManager.Sound.Death);

        GameController.LoseGame();
    }

    private void BounceBack()
    {
        // Heads back to the current slot using up the shield; IsBouncing keeps further hits from
        // counting on the way.
        _goal = CurrentSlot;
        ShieldCount -= 1;
        AudioManager.Ref.PlaySound(AudioManager.Sound.ShieldOff);
        JumpToGoal();
        IsBouncing = true;
        Bounced();
    }

    private void ReachNext()
    {
        // The reach time starts the next combo window, and the decay timer restarts.
        _lastPlanetReachTime = Time.time;
        _comboDecayTimer = 0;

        NextSlot.PlayParticles();

        NextSlot.PlanetReached();
        _goal = null;
        MapController.MoveSlots();

        // Gain is the slot's ScoreGain times the combo; galaxy index 2 (gain 3) at combo 4 scores
        // 12.
        var currentPlanetScoreGain = CurrentSlot.ScoreGain * ScoreMultiplier;

        if (WasClose)
        {
            Popups.ShowPopup(CloseMessages.GetRandomElement(), _closePosition, Popups.PopupType.Close);
            AudioManager.Ref.PlaySound(AudioManager.Sound.Close);
        }

        if (CurrentSlot.IsCheckpoint)
        {
            GameController.GalaxyReached();
        }
        else
        {
            GameController.PlanetReached();
        }

        GameController.IncrementScore(currentPlanetScoreGain);

        ReachedPlanet();

        // In skip mode each landing starts the next jump straight away.
        if (GameController.IsSkippingLevels)
        {
            TryJumpToNext();
        }
    }

    private void SetShieldParticleActive(bool active)
    {
        if (active)
        {
            _shieldParticle.Play();
        }
        else
        {
            _shieldParticle.Stop();
        }
    }
}
