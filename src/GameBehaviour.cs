using UnityEngine;

/// <summary>
/// Base for the game's scene objects: gives them the map and the game state.
/// </summary>
public class GameBehaviour : MonoBehaviour
{
    protected MapController MapController => MapController.Ref;
    protected GameController GameController => GameController.Ref;

    protected virtual void Awake()
    {
    }

    protected virtual void Start()
    {
    }
}
