/*
 * Moves the camera after the player vertically, takes its x from the next map slot, and scrolls a
 * wrapping background sprite and three stacked star fields for parallax. Awake measures the
 * background and star heights in world units and builds the star column, queued from the bottom
 * up. Each LateUpdate eases the background colour toward the current galaxy's sky colour and
 * smooths the camera toward its goal. It then shifts the background and stars up by a steady drift
 * plus the camera's vertical movement, wraps the background, and recycles the lowest star field to
 * the top.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

public class CameraController : GameBehaviour {

    [SerializeField] private Transform _target;
    
    private SpriteRenderer _bg;
    private Transform _bgTransform;
    private Vector2 _bgSize;

    private ParticleSystem _starsOriginal;

    private Transform _starsContainer;
    private float _starsSize;

    [SerializeField] private float _lerpMultiplier = 1f;

    [SerializeField] private Vector3 offset = Vector3.zero;
    /// <summary>
    /// Replaces the offset's x with the horizontal distance from the current slot to the next one,
    /// but only while both slots exist.
    /// </summary>
    private Vector3 RealOffset {
        get {
            var retOffset = offset;
            if (MapController && MapController.NextSlot && MapController.CurrentSlot) {
                var nextPos = MapController.NextSlot.Position;
                retOffset.x = nextPos.x - MapController.CurrentSlot.Position.x;
            }
            
            return retOffset;
        }
    }

    [SerializeField] private float _parallaxScrolling = 1f;
    [SerializeField] private float _cameraScrollingMultiplier = 1f;
    [SerializeField] private float _bgColorChangeSpeed = 1f;

    private readonly Queue<Transform> _starsParallax = new Queue<Transform>();

    protected override void Awake() {
        base.Awake();
        _bg = GetComponentInChildren<SpriteRenderer>(true);
        _bgTransform = _bg.transform;
        // Texture pixels divided by pixels-per-unit give the sprite's world size at scale 1, which
        // is then multiplied by the world scale. For example, a 512×1024 texture at 100 ppu and
        // scale 1 is 5.12×10.24 units.
        var size = new Vector2(_bg.sprite.texture.width, _bg.sprite.texture.height);
        _bgSize = size / _bg.sprite.pixelsPerUnit; // pice size
        _bgSize.Scale(_bgTransform.lossyScale);

        _starsOriginal = GetComponentInChildren<ParticleSystem>(true);
        _starsContainer = _starsOriginal.transform.parent;
        _starsSize = _starsOriginal.shape.scale.y * _starsOriginal.transform.lossyScale.y;
        _starsParallax.Enqueue(_starsOriginal.transform);
        // The two copies sit one and two heights above the original, which gives three stacked
        // tiles with the lowest at the front of the queue.
        CreateStarsCopy(Vector3.up * _starsSize);
        CreateStarsCopy(Vector3.up * 2 * _starsSize);
    }

    private Transform CreateStarsCopy(Vector3 offset) {
        var pos = _starsOriginal.transform.position + offset;
        var stars = Instantiate(_starsOriginal, pos,  Quaternion.identity, _starsContainer).transform;
        _starsParallax.Enqueue(stars);
        return stars;
    }

    protected override void Start() {
        base.Start();
        MapController.PlanetReached += OnPlanetReached;
        // Applies the sky colour at once so the first frame does not fade from the sprite's own
        // colour.
        SetColorBG(TargetColorBg);
    }

    private void LateUpdate() {
        // The colour eases every frame, even while no target has been found yet.
        SetColorBG(Vector4.MoveTowards(_bg.color, TargetColorBg, _bgColorChangeSpeed * Time.deltaTime));
        
        // The target is looked up lazily by the "Player" tag. The camera does not move on the
        // frame it is found.
        if (!_target) {
            var player = GameObject.FindGameObjectWithTag("Player");
            if (player) {
                _target = player.transform;
            }
            return;
        }

        var predictedCameraPos = _target.position + RealOffset;
        var nextPos = MapController.NextSlot ? MapController.NextSlot.Position : predictedCameraPos;
        predictedCameraPos.x = nextPos.x; // clamping ke arah X
        // Lerp with a per-frame factor gives exponential smoothing; once lerpMultiplier ×
        // deltaTime reaches 1, Lerp clamps and the camera snaps.
        var cameraPosition = Vector3.Lerp(transform.position, predictedCameraPos, _lerpMultiplier * Time.deltaTime);
        // knowing how far the camera scrolled so far to move ambience
        var scrollingSpeed = Mathf.Abs(cameraPosition.y - transform.position.y);
        transform.position = cameraPosition;

        // Steady drift per second plus camera movement. For example, parallax 1, dt 0.02, camera
        // moved 0.1 and multiplier 0.5 give 0.02 + 0.05 = 0.07 units up.
        var backgroundShift = _parallaxScrolling * Time.deltaTime + scrollingSpeed * _cameraScrollingMultiplier;

        var shiftUp = Vector3.up * backgroundShift;
        _bgTransform.localPosition += shiftUp;
        _starsContainer.localPosition += shiftUp;


        // These two checks keep the background's local y between -2h and -h by stepping one
        // background height h at a time.
        if (_bgTransform.localPosition.y > -_bgSize.y) {
            _bgTransform.localPosition += Vector3.down * _bgSize.y;
        }

        if (_bgTransform.localPosition.y < -_bgSize.y * 2) {
            _bgTransform.localPosition += Vector3.up * _bgSize.y;
        }
        // Once the lowest star field is more than 1.5 heights below the camera, SwapStars lifts it
        // by three heights, above the other two, and sends it to the back of the queue.
        if (_starsParallax.Peek().position.y - transform.position.y < -_starsSize * 1.5f) {
            SwapStars();
        }
    }

    private void OnPlanetReached() {
        if (MapController.CurrentSlot.IsCheckpoint) {
        }
    }

    private IEnumerator AnimateColor(Color color) {
        while (_bg.color != color) {
            SetColorBG(Vector4.MoveTowards(_bg.color, color, _bgColorChangeSpeed * Time.deltaTime));
            yield return null;
        }
    }

    private void SwapStars() {
        var star = _starsParallax.Dequeue();
        star.localPosition += Vector3.up * _starsSize * 3;
        _starsParallax.Enqueue(star);
    }

    private Color TargetColorBg => GetGalaxyLook().SkyColor;

    private GalaxiesVisuals.GalaxyLook GetGalaxyLook() {
        // GalaxiesVisuals wraps the index, so galaxies beyond the configured looks reuse their
        // colours.
        return GalaxiesVisuals.Ref.GetGalaxyLook(MapController.CurrentSlot.GalaxyIndex);
    }

    private void SetColorBG(Color color) {
        _bg.color = color;
    }
}
