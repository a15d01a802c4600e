using System;
using UnityEngine;

/// <summary>
/// Holds the state of one game: started on the first touch, paused, lost, the score, and whether
/// the player skips levels or can't die.
/// </summary>
public class GameController : GameBehaviour
{
    public event Action GameStarted = delegate { };
    public event Action GameContinued = delegate { };

    [SerializeField] private bool _isPlayerImmortal;

    public static GameController Ref { get; private set; }

    public bool IsGameStarted { get; private set; }
    public bool IsPaused { get; private set; }
    public bool IsLost { get; private set; }
    public bool IsSkippingLevels { get; private set; }
    public bool IsPlayerImmortal => _isPlayerImmortal;
    public int Score { get; private set; }

    protected override void Awake()
    {
        Ref = this;
        base.Awake();
    }

    protected override void Start()
    {
        base.Start();
        InputManager.SubscribeToTouchBegin(OnTouchBegin);
    }

    private void OnDestroy()
    {
        InputManager.UnsubscribeToTouchBegin(OnTouchBegin);
    }

    private void OnTouchBegin()
    {
        if (!IsGameStarted)
        {
            StartGame();
        }
    }

    private void StartGame()
    {
        IsGameStarted = true;
        GameStarted();
    }

    public void LoseGame()
    {
        IsLost = true;
    }

    public void PlanetReached()
    {
        AudioManager.Ref.PlaySound(AudioManager.Sound.Planet);
    }

    public void GalaxyReached()
    {
        AudioManager.Ref.PlaySound(AudioManager.Sound.Checkpoint);
    }

    public void IncrementScore(int amount)
    {
        Score += amount;
    }
}
