using System;
using CalsaLio.API;
using H.Games.Template.Tutorial;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Holds the state of one game and joins it to the framework's game-state signals: the first
/// touch starts the game and hides the tap hint, pause and resume stop and go on, a loss is
/// reported, restart loads a fresh scene and continue brings the player back at the galaxy's
/// checkpoint. The level is the galaxy being played. After enough games it offers the custom ad,
/// which skips the player ahead through the galaxies it usually reaches.
/// </summary>
public class GameController : GameBehaviour
{
    public event Action GameStarted = delegate { };
    public event Action GameContinued = delegate { };

    private const string GamesEndedKey = "Game.GamesEnded";
    private const string GalaxiesReachedKey = "Game.GalaxiesReached";
    private const string BestGalaxyKey = "Game.BestGalaxy";

    [SerializeField] private bool _isPlayerImmortal;
    [SerializeField] private TutorialBehaviour _tutorial;

    private int _skipToGalaxy;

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
        gameplay.GameEnd.AddListener(RecordGalaxyReached);

        gameplay.SetScore(Score);
        gameplay.CurrentLevel.Dispatch(MapController.CurrentSlot.GalaxyNumber);
        TryOfferSkippingGalaxies();
    }

    private void OnDestroy()
    {
        InputManager.UnsubscribeToTouchBegin(OnTouchBegin);

        var gameplay = HApi.Gameplay;
        gameplay.GamePause.RemoveListener(Pause);
        gameplay.GameResume.RemoveListener(Resume);
        gameplay.GameRestart.RemoveListener(Restart);
        gameplay.GameContinue.RemoveListener(Continue);
        gameplay.GameEnd.RemoveListener(RecordGalaxyReached);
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
        _tutorial.Hide();
        GameStarted();
        HApi.Gameplay.GameStart.Dispatch();
    }

    private void Pause()
    {
        IsPaused = true;
        Time.timeScale = 0;
    }

    private void Resume()
    {
        IsPaused = false;
        Time.timeScale = IsSkippingLevels ? CustomAdsConfig.Ref.SkippingTimeScale : 1;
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
        HApi.Gameplay.CurrentLevel.Dispatch(MapController.CurrentSlot.GalaxyNumber);
        HApi.Gameplay.NewLevel.Dispatch();

        if (IsSkippingLevels && MapController.CurrentSlot.GalaxyNumber >= _skipToGalaxy)
        {
            IsSkippingLevels = false;
            Time.timeScale = 1;
        }
    }

    public void IncrementScore(int amount)
    {
        Score += amount;
        HApi.Gameplay.SetScore(Score);
    }

    private void RecordGalaxyReached()
    {
        var galaxy = MapController.CurrentSlot.GalaxyNumber;
        PlayerPrefs.SetInt(GamesEndedKey, PlayerPrefs.GetInt(GamesEndedKey) + 1);
        PlayerPrefs.SetInt(GalaxiesReachedKey, PlayerPrefs.GetInt(GalaxiesReachedKey) + galaxy);
        PlayerPrefs.SetInt(BestGalaxyKey, Mathf.Max(galaxy, PlayerPrefs.GetInt(BestGalaxyKey)));
    }

    /// <summary>
    /// Offered once enough games ended with a high enough average galaxy; the skip goes up to the
    /// galaxy weighted between the average and the best reached.
    /// </summary>
    private void TryOfferSkippingGalaxies()
    {
        var config = CustomAdsConfig.Ref;
        var games = PlayerPrefs.GetInt(GamesEndedKey);
        if (games < config.MinGamesToPlayToSkipGalaxies)
        {
            return;
        }

        var average = (float)PlayerPrefs.GetInt(GalaxiesReachedKey) / games;
        if (average < config.MinAverageGalaxies)
        {
            return;
        }

        var best = PlayerPrefs.GetInt(BestGalaxyKey);
        _skipToGalaxy = Mathf.RoundToInt((average * config.AverageGalaxyWage + best * config.BestGalaxyWage) /
                                         (config.AverageGalaxyWage + config.BestGalaxyWage));
        HApi.Gameplay.ShowCustomAd.Dispatch(OnCustomAdWatched);
    }

    /// <summary>
    /// A watched ad starts the game skipping: the player jumps on its own, shielded and faster.
    /// </summary>
    private void OnCustomAdWatched(bool isWatched)
    {
        if (!isWatched || IsGameStarted)
        {
            return;
        }

        IsSkippingLevels = true;
        Time.timeScale = CustomAdsConfig.Ref.SkippingTimeScale;
        StartGame();
    }
}
