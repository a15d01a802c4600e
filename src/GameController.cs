using System;
using CalsaLio.API;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Holds the state of one game and joins it to the framework's game-state signals: the first
/// touch starts the game, pause and resume stop and go on, a loss ends it, restart loads a fresh
/// scene and continue brings the player back at the galaxy's checkpoint.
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

        var gameplay = HApi.Gameplay;
        gameplay.GamePause.AddListener(Pause);
        gameplay.GameResume.AddListener(Resume);
        gameplay.GameRestart.AddListener(Restart);
        gameplay.GameContinue.AddListener(Continue);
    }

    private void OnDestroy()
    {
        InputManager.UnsubscribeToTouchBegin(OnTouchBegin);

        var gameplay = HApi.Gameplay;
        gameplay.GamePause.RemoveListener(Pause);
        gameplay.GameResume.RemoveListener(Resume);
        gameplay.GameRestart.RemoveListener(Restart);
        gameplay.GameContinue.RemoveListener(Continue);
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
        HApi.Gameplay.GameStart.Dispatch();
        HApi.Gameplay.CurrentLevel.Dispatch(MapController.CurrentSlot.GalaxyNumber);
    }

    private void Pause()
    {
        IsPaused = true;
        Time.timeScale = 0;
    }

    private void Resume()
    {
        IsPaused = false;
        Time.timeScale = 1;
    }

    private void Restart()
    {
        Time.timeScale = 1;
        SceneManager.LoadScene(0);
    }

    /// <summary>
    /// The map goes back to the galaxy's checkpoint before the player reappears on it.
    /// </summary>
    private void Continue()
    {
        MapController.RebuildFromCheckpoint();
        IsLost = false;
        GameContinued();
    }

    public void LoseGame()
    {
        IsLost = true;
        HApi.Gameplay.GameLost.Dispatch();
        HApi.Gameplay.GameEnd.Dispatch();
    }

    public void PlanetReached()
    {
        AudioManager.Ref.PlaySound(AudioManager.Sound.Planet);
    }

    /// <summary>
    /// A checkpoint ends one level and begins the next.
    /// </summary>
    public void GalaxyReached()
    {
        AudioManager.Ref.PlaySound(AudioManager.Sound.Checkpoint);
        HApi.Gameplay.EndLevel.Dispatch();
        HApi.Gameplay.NewLevel.Dispatch();
        HApi.Gameplay.CurrentLevel.Dispatch(MapController.CurrentSlot.GalaxyNumber);
    }

    public void IncrementScore(int amount)
    {
        Score += amount;
    }
}
