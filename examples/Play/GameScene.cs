using System;
using System.Collections.Generic;
using System.Linq;
using CalsaLio.Ads.API.Data;
using CalsaLio.Ads.Implementation.EditorAds;
using CalsaLio.Economy;
using CalsaLio.Economy.Bonuses.Currency;
using CalsaLio.Economy.Bonuses.RetentionBonus;
using CalsaLio.Economy.Currency;
using CalsaLio.Economy.Customization;
using CalsaLio.Feedback.API;
using CalsaLio.GameplayUI;
using CalsaLio.GameplayUI.BottomMenu;
using CalsaLio.GameplayUI.Continue;
using CalsaLio.GameplayUI.CrossPromo.Implementation;
using CalsaLio.GameplayUI.Currency;
using CalsaLio.GameplayUI.Leaderboards;
using CalsaLio.GameplayUI.Rater.API;
using CalsaLio.GameplayUI.RedirectLinks;
using CalsaLio.GameplayUI.Score;
using CalsaLio.GameplayUI.TopBar;
using CalsaLio.GDPR.API.Windows;
using CalsaLio.Leaderboards;
using CalsaLio.LetterCollection.Implementation.View.Buttons;
using CalsaLio.Quit;
using CalsaLio.Root;
using CalsaLio.Settings;
using CalsaLio.Settings.ClearData;
using CalsaLio.Strange;
using CalsaLio.Utils;
using CalsaLio.Utils.MinMaxRange;
using CalsaLio.Utils.UI;
using CalsaLio.Windows;
using H.Games.Template.Tutorial;
using strange.extensions.mediation.impl;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

namespace Play
{
    /// <summary>
    /// The host's part: the scene and prefabs that the Unity editor would hold, built in code with
    /// only the components and children that the game's code looks up. Art and sounds are blank.
    /// </summary>
    public static class GameScene
    {
        /// <summary>
        /// Set only after MakeAssets has run through, so prefabs and resources are registered at
        /// most once however often Load is called.
        /// </summary>
        private static bool assetsMade;

        /// <summary>
        /// Where the game runs, which picks its ads: "editor" (the test panel), "device" (MoPub)
        /// or "desktop" (mock ads).
        /// </summary>
        public static void RunOn(string platform)
        {
            // Call before Load: the ads binding checks isEditor first and then the platform.
            Application.isEditor = platform == "editor";
            // "device" maps to Android, which the ads binding treats as a device; any other string
            // than "editor" or "device" becomes a desktop player with mock ads.
            Application.platform = platform == "editor" ? RuntimePlatform.LinuxEditor
                : platform == "device" ? RuntimePlatform.Android : RuntimePlatform.LinuxPlayer;
        }

        /// <summary>Makes the prefabs once and builds the scene; loading a scene builds it again.</summary>
        public static void Load()
        {
            if (!assetsMade)
            {
                MakeAssets();
                assetsMade = true;
            }
            // Registered before the first Build, so a later scene load rebuilds the scene through
            // this builder too.
            EngineHost.SetSceneBuilder(Build);
            Build();
        }

        private static void MakeAssets()
        {
            // Order matters: the prefabs below look these art paths and effects up while they are
            // made, so those must be registered first.
            EngineHost.RegisterResource("Art/Planet", BlankSprite(128, 128));
            EngineHost.RegisterResource("Art/Background", BlankSprite(1080, 1920));
            EngineHost.RegisterResource("Art/Item", BlankSprite(64, 64));
            EngineHost.RegisterResource("Art/Coin", BlankSprite(32, 32));
            foreach (var effect in new[] { "Reach", "Death", "Reborn", "ShieldBreak", "EnemyDeath" })
            {
                var root = Node(effect);
                root.AddComponent<ParticleSystem>();
                EngineHost.MakePrefab("Effects/" + effect, root);
            }
            SlotPrefab("Prefabs/Planet");
            SlotPrefab("Prefabs/Checkpoint");
            // The tag is used for both the root's name and its tag; the shield shares the small
            // enemy's radius.
            EnemyPrefab("Prefabs/EnemySmall", Sizes.Ref.EnemySmallRadius, "Enemy");
            EnemyPrefab("Prefabs/EnemyBig", Sizes.Ref.EnemyBigRadius, "Enemy");
            EnemyPrefab("Prefabs/Shield", Sizes.Ref.EnemySmallRadius, "Shield");
            foreach (var sound in new[] { "Tap", "Toggle", "Untoggle", "Locked" })
                EngineHost.RegisterResource("Audio/" + sound, Clip(sound.ToLowerInvariant(), 0.2f));
            foreach (var path in new[] { "UI/Popup", "UI/GalaxyLabel" })
            {
                // Substring(3) drops the "UI/" prefix, so "UI/Popup" gives a root named "Popup".
                var root = Node(path.Substring(3), null, true);
                root.AddComponent<Text>();
                EngineHost.MakePrefab(path, root);
            }
            // Runs after "Art/Item" is registered, since the settings window loads that sprite.
            WindowPrefabs();

            var adButton = Node("EditorAdButton", null, true);
            Serialized.Set(adButton.AddComponent<EditorAdButton>(), "resultName", Node("Result", adButton, true).AddComponent<Text>());
            EngineHost.MakePrefab("UI/EditorAdButton", adButton);
        }

        /// <summary>Windows are plain: their parts and a close button.</summary>
        private static void WindowPrefabs()
        {
            var bonus = Window<RetentionBonusWindow>();
            Serialized.Set(bonus, "itemIcon", Node("Icon", bonus.gameObject, true).AddComponent<Image>());
            Serialized.Set(bonus, "rightRosetteTransform", Node("RightRosette", bonus.gameObject, true).transform);
            Serialized.Set(bonus, "leftRosetteTransform", Node("LeftRosette", bonus.gameObject, true).transform);
            Prefab(bonus);
            // The feedback window swaps in its own close button type for the default one.
            var feedback = Window<FeedbackWindow>(typeof(CloseFeedbackWindowButton));
            Node("Send", feedback.gameObject, true).AddComponent<SendFeedbackButton>();
            Prefab(feedback);
            var rate = Window<RateWindow>();
            Node("Question", rate.gameObject, true).AddComponent<Text>().text = "Do you like the game?";
            Node("ThumbsUp", rate.gameObject, true).AddComponent<ThumbsUpButton>();
            Node("ThumbsDown", rate.gameObject, true).AddComponent<ThumbsDownButton>();
            Prefab(rate);

            var terms = Window<TermsUpdateWindow>();
            Serialized.Set(terms, "backButton", Node("Back", terms.gameObject, true).AddComponent<HButton>());
            Serialized.Set(terms, "buttonPrefab", UIPrefab<HButton>("Button", true));
            Serialized.Set(terms, "buttonsParent", Node("Buttons", terms.gameObject, true).transform);
            Prefab(terms);

            var settings = Window<SettingsWindow>();
            var option = Node("ToggleOption", null, true).AddComponent<ToggleOption>();
            Serialized.Set(option, "toggleTransform", Node("Toggle", option.gameObject, true).transform);
            Serialized.Set(option, "image", Node("Icon", option.gameObject, true).AddComponent<Image>());
            Serialized.Set(option, "text", Node("Label", option.gameObject, true).AddComponent<Text>());
            // The same ToggleOption is registered as a prefab and also handed to the spawner
            // below.
            EngineHost.MakePrefab("UI/ToggleOption", option.gameObject);
            var options = Node("Options", settings.gameObject, true).AddComponent<SettingsOptionsContentSpawner>();
            Serialized.Set(options, "toggleOptionPrefab", option);
            Serialized.Set(options, "separator", UIPrefab<SettingOptionBase>("Separator"));
            foreach (var field in new[] { "soundSprite", "musicSprite", "adsConsentSprite" })
                Serialized.Set(options, field, Resources.Load<Sprite>("Art/Item"));
            var buttons = Node("Buttons", settings.gameObject, true);
            var contact = UIPrefab<ContactButton>("ContactButton");
            Serialized.Set(contact, "url", "https://studio.example/contact");
            // The order of this list is the order the creator is given its button prefabs.
            Serialized.Set(buttons.AddComponent<SettingsButtonsCreator>(), "buttonsPrefabs", new List<Transform>
            {
                UIPrefab<PrivacyPolicyButton>("PrivacyPolicyButton").transform, contact.transform,
                UIPrefab<ConfirmClearDataButton>("ConfirmClearDataButton").transform,
            });
            // FromJsonOverwrite sets only the fields named in the JSON and leaves the rest at
            // their defaults; only the first variant sets spacing.
            JsonUtility.FromJsonOverwrite("{\"defaultVariant\":{\"cellSize\":{\"x\":200,\"y\":100}},\"variants\":[" +
                "{\"indexes\":\"3\",\"cellSize\":{\"x\":300,\"y\":120},\"spacing\":{\"x\":10,\"y\":10}}," +
                "{\"indexes\":\"1;2\",\"cellSize\":{\"x\":400,\"y\":120}}]}", buttons.AddComponent<GridLayoutVariants>());
            Prefab(settings);

            var shop = Window<CustomizationWindow>();
            var header = Node("Header", shop.gameObject, true);
            Node("Balance", header, true).AddComponent<SoftCurrencyView>();
            Node("Coin", header, true).AddComponent<SoftCurrencyIcon>();
            Node("CurrencyBonus", header, true).AddComponent<CurrencyBonusButton>();
            // These window fields are set directly; the others go through Serialized.Set.
            shop.listTransform = Node("List", shop.gameObject, true).transform;
            shop.breakingLinePrefab = UIPrefab<Image>("Line").gameObject;
            var item = Node("ItemButton", null, true).AddComponent<CustomizationItemButton>();
            var description = Node("Description", item.gameObject, true);
            var price = Node("Price", description, true);
            Serialized.Set(item, "itemDescriptionParent", description);
            Serialized.Set(item, "itemIcon", Node("Icon", description, true).AddComponent<Image>());
            Serialized.Set(item, "priceGroup", price);
            Serialized.Set(item, "priceField", Node("Amount", price, true).AddComponent<Text>());
            Serialized.Set(item, "currentlyActiveSign", Node("Worn", item.gameObject, true));
            Serialized.Set(item, "retentionBonusParent", Node("Bonus", item.gameObject, true));
            EngineHost.MakePrefab("UI/ItemButton", item.gameObject);
            shop.itemsCategoryPrefab = UIPrefab<CustomizationCategoryView>("Category");
            // The category prefab gets the item button prefab registered just above.
            shop.itemsCategoryPrefab.itemButtonPrefab = item;
            Prefab(shop);

            Prefab(Window<LeaderboardWindow>());
            var quit = Window<QuitWindow>();
            Serialized.Set(quit, "quitButton", Node("Quit", quit.gameObject, true).AddComponent<Button>());
            Prefab(quit);
            EngineHost.RegisterResource("Fonts/Main", new Font("Main"));
        }

        /// <summary>A UI prefab of one component, under UI/, with a label when asked.</summary>
        private static T UIPrefab<T>(string name, bool label = false) where T : Component
        {
            // The prefab path is "UI/" plus the name, so each name may be used only once.
            var root = Node(name, null, true);
            if (label) Node("Label", root, true).AddComponent<Text>();
            var component = root.AddComponent<T>();
            EngineHost.MakePrefab("UI/" + name, root);
            return component;
        }

        private static T Window<T>(Type closeButton = null) where T : Window
        {
            var root = Node(typeof(T).Name, null, true);
            // The close button is added before the window component; without a type given it is
            // CloseWindowButton.
            Node("Close", root, true).AddComponent(closeButton ?? typeof(CloseWindowButton));
            return root.AddComponent<T>();
        }

        /// <summary>
        /// The path comes from the type name, e.g. "Windows/QuitWindow".
        /// </summary>
        private static void Prefab(Window window) => EngineHost.MakePrefab("Windows/" + window.GetType().Name, window.gameObject);

        private static void SlotPrefab(string path)
        {
            // Planet and checkpoint slots share this shape; both roots are named "Planet".
            var root = Node("Planet");
            Trigger(root, Sizes.Ref.PlanetRadius);
            Node("Sprite", root).AddComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Art/Planet");
            Node("Glow", root).AddComponent<ParticleSystem>();
            Serialized.Set(root.AddComponent<Slot>(), "_reachEffectPrefab", Resources.Load<ParticleSystem>("Effects/Reach"));
            EngineHost.MakePrefab(path, root);
        }

        private static void EnemyPrefab(string path, float radius, string tag)
        {
            var root = Node(tag);
            root.tag = tag;
            Trigger(root, radius);
            Node("Sprite", root).AddComponent<SpriteRenderer>();
            Node("Trail", root).AddComponent<ParticleSystem>();
            root.AddComponent<ScalingBehaviour>();
            var enemy = root.AddComponent<Enemy>();
            Serialized.Set(enemy, "_deathEffect", Resources.Load<ParticleSystem>("Effects/EnemyDeath"));
            Serialized.Set(enemy, "_destroyScaleDownDuration", 0.3f);
            EngineHost.MakePrefab(path, root);
        }

        /// <summary>
        /// The scene: the root context first (a loaded scene's root gives way to the one kept); the
        /// map before the player, so the player hears a touch before the game does.
        /// </summary>
        public static void Build()
        {
            // The root context comes first; the map, player and game are built after it in that
            // order.
            var root = Node("Root");
            root.AddComponent<RootContextView>();
            var adPanel = Node("EditorAdView", root, true);
            var adView = adPanel.AddComponent<EditorAdView>();
            Serialized.Set(adView, "buttonPrefab", Resources.Load<EditorAdButton>("UI/EditorAdButton"));
            Serialized.Set(adView, "buttonsContainer", Node("Buttons", adPanel, true).transform);
            root.SetActive(true);
            BuildGameplayUI();

            var map = Node("Map");
            Serialized.Set(map.AddComponent<MapController>(), "_normalSlotPrefab", Resources.Load<Slot>("Prefabs/Planet"));
            Serialized.Set(map.GetComponent<MapController>(), "_checkpointSlotPrefab", Resources.Load<Slot>("Prefabs/Checkpoint"));
            map.SetActive(true);

            BuildPlayer();

            // The Game object must be active before BuildCanvas, which reads GameController.Ref.
            var game = Node("Game");
            game.AddComponent<InputManager>();
            game.AddComponent<GameController>();
            game.AddComponent<Effects>();
            game.SetActive(true);

            BuildCamera();
            BuildAudio();
            BuildCanvas();
        }

        private static void BuildPlayer()
        {
            var root = Node("Player");
            root.tag = "Player";
            root.AddComponent<Rigidbody2D>().isKinematic = true;
            Trigger(root, Sizes.Ref.PlayerRadius);
            var close = Node("CloseDetector", root);
            // A separate kinematic body keeps this trigger apart from the player's own body;
            // without it, the collider would join the parent's rigidbody as part of one compound
            // shape.
            close.AddComponent<Rigidbody2D>().isKinematic = true;
            // The close detector's radius is three times the player's.
            var closeDetector = Trigger(close, Sizes.Ref.PlayerRadius * 3);
            var look = Node("Look", root);
            look.AddComponent<SpriteRenderer>();
            Serialized.Set(look.AddComponent<ColorChanger>(), "_to", new Color(1f, 0.6f, 0.1f));
            var trail = Node("Trail", root);
            trail.AddComponent<RotateParticlesFacingTarget>();
            var player = root.AddComponent<Player>();
            Serialized.Set(player, "_comboTailParticle", Node("ComboTail", trail).AddComponent<ParticleSystem>());
            Serialized.Set(player, "_shieldParticle", Node("Shield", root).AddComponent<ParticleSystem>());
            Serialized.Set(player, "_closeDetector", closeDetector);
            Serialized.Set(player, "_rebornEffect", Resources.Load<ParticleSystem>("Effects/Reborn"));
            Serialized.Set(player, "_deathEffect", Resources.Load<ParticleSystem>("Effects/Death"));
            Serialized.Set(player, "_shieldBreakEffect", Resources.Load<ParticleSystem>("Effects/ShieldBreak"));
            root.SetActive(true);
        }

        private static void BuildCamera()
        {
            var root = Node("Camera");
            Node("Background", root).AddComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Art/Background");
            var stars = Node("Stars", Node("StarFields", root)).AddComponent<ParticleSystem>();
            // Particle modules are struct handles: setting a field through the copy still changes
            // the system.
            var shape = stars.shape;
            shape.scale = new Vector3(11, 20, 1);
            var controller = root.AddComponent<CameraController>();
            // The camera sits 10 units back and 2 up from what it follows.
            Serialized.Set(controller, "offset", new Vector3(0, 2, -10));
            Serialized.Set(controller, "_lerpMultiplier", 3f);
            root.SetActive(true);
        }

        private static void BuildAudio()
        {
            var root = Node("Audio");
            var manager = root.AddComponent<AudioManager>();
            // Describe finds the music by the clip name "music", so the name must stay.
            Serialized.Set(manager, "_music", Clip("music", 60f));
            Serialized.Set(manager, "_musicVolume", 0.8f);
            Serialized.Set(manager, "_sounds", new[]
            {
                Sound(AudioManager.Sound.Jump, 3), Sound(AudioManager.Sound.Death, 1), Sound(AudioManager.Sound.Rebirth, 1),
                Sound(AudioManager.Sound.Planet, 2), Sound(AudioManager.Sound.Checkpoint, 1), Sound(AudioManager.Sound.Close, 1),
                Sound(AudioManager.Sound.Combo, 5), Sound(AudioManager.Sound.ComboLoop, 1, 0f), Sound(AudioManager.Sound.ShieldOn, 1),
                Sound(AudioManager.Sound.ShieldOff, 1),
            });
            root.SetActive(true);
        }

        private static AudioManager.SoundSetting Sound(AudioManager.Sound sound, int clips, float minVolume = 1f) => new AudioManager.SoundSetting
        {
            Sound = sound,
            VolumeRange = new MinMaxFloat(minVolume, 1f),
            Clips = Enumerable.Range(1, clips).Select(i => Clip(sound.ToString().ToLowerInvariant() + i, 0.4f)).ToArray(),
        };

        private static void BuildCanvas()
        {
            var canvas = Node("Canvas", null, true);

            var combo = Node("ComboUI", canvas, true);
            var scaled = Node("Scaled", combo, true);
            var comboUI = combo.AddComponent<ComboUI>();
            Serialized.Set(comboUI, "_progresImage", Node("Decay", scaled, true).AddComponent<Image>());
            Node("Count", scaled, true).AddComponent<Text>();
            Serialized.Set(comboUI, "_transformToScale", scaled.transform);
            // The scale starts at 1.5 and settles at 1 after 0.3 s.
            Serialized.Set(comboUI, "_animationCurve", new AnimationCurve(new Keyframe(0, 1.5f), new Keyframe(0.3f, 1f)));

            Serialized.Set(Node("Popups", canvas, true).AddComponent<Popups>(), "_popupPrefab", Resources.Load<Text>("UI/Popup"));
            Serialized.Set(Node("SlotLabels", canvas, true).AddComponent<SlotLabels>(), "_labelPrefab", Resources.Load<Text>("UI/GalaxyLabel"));

            var hint = Node("TapHint", canvas, true);
            var tutorial = hint.AddComponent<TutorialBehaviour>();
            hint.GetComponent<Animation>().clip = new AnimationClip("TapHint", 1f, WrapMode.Loop);
            var hand = Node("Hand", hint, true).AddComponent<Image>();
            var label = Node("Label", hint, true).AddComponent<Text>();
            label.text = "Tap to jump";
            // Hand and label start fully transparent.
            hand.color = label.color = new Color(1, 1, 1, 0);
            Serialized.Set(tutorial, "tutorialComponents", new List<MaskableGraphic> { hand, label });
            // Needs the Game object built earlier in Build.
            Serialized.Set(GameController.Ref, "_tutorial", tutorial);

            canvas.SetActive(true);
        }

        /// <summary>The gameplay UI context's view with the views it mediates.</summary>
        private static void BuildGameplayUI()
        {
            var ui = Node("GameplayUI", null, true);
            ui.AddComponent<GameplayUIContextView>();
            ui.AddComponent<PauseManager>();

            var top = Node("TopBar", ui, true);
            Node("TopBarBackground", top, true).AddComponent<Image>().gameObject.AddComponent<UIColor>();
            Node("Level", top, true).AddComponent<LevelView>().gameObject.AddComponent<UIFont>();
            Node("Score", top, true).AddComponent<ScoreView>();
            // Both views are ScoreView; only this one has isBest set.
            Serialized.Set(Node("BestScore", top, true).AddComponent<ScoreView>(), "isBest", true);
            Node("Currency", top, true).AddComponent<SoftCurrencyView>();
            Node("CurrencyIcon", top, true).AddComponent<SoftCurrencyIcon>();
            foreach (var button in new[] { typeof(PauseButton), typeof(QuitButton), typeof(LeaderboardButton) })
                Node(button.Name, top, true).AddComponent(button);

            var bottom = Node("BottomArea", ui, true);
            bottom.AddComponent<VerticalPositionChanger>();
            var menu = Node("BottomMenu", bottom, true).AddComponent<BottomMenuView>();
            var customization = MenuButton<CustomizationButton>(menu);
            var settings = MenuButton<SettingsButton>(menu);
            var continueButton = MenuButton<ContinueButton>(menu);
            Serialized.Set(continueButton, "timer", Node("Timer", continueButton.gameObject, true).AddComponent<Image>());
            // Customization and settings are the same instances in several lists, so each has only
            // one anchor and one button.
            Serialized.Set(menu, "startButtons", new List<BottomMenuButton> { customization, settings, MenuButton<RemoveAdsBottomButton>(menu) });
            Serialized.Set(menu, "pauseButtons", new List<BottomMenuButton> { MenuButton<ResumeButton>(menu), MenuButton<RestartButton>(menu), settings });
            Serialized.Set(menu, "continueButtons", new List<BottomMenuButton> { continueButton, MenuButton<SkipContinueButton>(menu) });
            Serialized.Set(menu, "resultButtons", new List<BottomMenuButton> { MenuButton<ReplayButton>(menu), customization, settings });

            var timer = Node("RetentionBonusTimer", bottom, true).AddComponent<RetentionBonusTimerView>();
            Serialized.Set(timer, "timerField", Node("Time", timer.gameObject, true).AddComponent<TimerField>());
            foreach (var button in new[] { typeof(CurrencyBonusButton), typeof(RaterButton), typeof(LettersButton) })
                Node(button.Name, bottom, true).AddComponent(button);
            Serialized.Set(Node("RedirectLinkButton", bottom, true).AddComponent<RedirectLinkButton>(), "url", "https://studio.example/games");
            var promo = Node("CrossPromoButton", bottom, true).AddComponent<CrossPromoButton>();
            var destination = Node("PromoDestination", bottom, true).transform;
            destination.localPosition = new Vector3(300, 0);
            Serialized.Set(promo, "destination", destination);
            Serialized.Set(promo, "promotedGameImage", Node("Icon", promo.gameObject, true).AddComponent<Image>());

            ui.SetActive(true);
        }

        /// <summary>A bottom menu button, under an anchor of its own that it shows and hides.</summary>
        private static T MenuButton<T>(BottomMenuView menu) where T : BottomMenuButton =>
            Node(typeof(T).Name, Node(typeof(T).Name + "Anchor", menu.gameObject, true), true).AddComponent<T>();

        /// <summary>The placement the editor's test ad panel shows, or null while it is closed.</summary>
        public static AdPlacement? TestAd()
        {
            // FindObjectOfType finds only active objects, so an inactive panel yields null.
            var panel = Object.FindObjectOfType<EditorAdView>();
            return panel ? panel.GetComponentInChildren<EditorAdButton>().Placement : (AdPlacement?)null;
        }

        /// <summary>One line of the game's state, for the host's state command.</summary>
        public static string Describe()
        {
            var game = GameController.Ref;
            var player = Player.Ref;
            var slot = MapController.Ref.CurrentSlot;
            var popups = Object.FindObjectOfType<Popups>().GetComponentsInChildren<Text>().Select(t => t.text);
            // Without an active "Audio sources" object this falls back to an empty array.
            var sources = GameObject.Find("Audio sources")?.GetComponents<AudioSource>().Where(s => s.isPlaying).ToArray() ?? new AudioSource[0];
            // Looping sources are left out, so the music is reported apart from the sounds.
            var sounds = sources.Where(s => !s.loop).Select(s => s.clip.name + (s.mute ? " (muted)" : ""));
            var music = sources.FirstOrDefault(s => s.clip.name == "music");
            var testAd = TestAd();
            var ad = testAd != null ? " | test ad " + testAd : "";
            var currency = HContext.GetContext<RootContext>().injectionBinder.GetInstance<IEconomyModel>().SoftCurrency;
            return $"score {game.Score} | currency {currency} | galaxy {slot.GalaxyNumber} planet {slot.PlanetIndex} | combo x{player.ComboCount} | " +
                   $"shield {player.ShieldCount} | started {YesNo(game.IsGameStarted)} paused {YesNo(game.IsPaused)} lost {YesNo(game.IsLost)} | " +
                   $"popups [{string.Join(", ", popups)}] | sounds [{string.Join(", ", sounds)}] | music {(music == null ? "none" : music.mute ? "muted" : "on")}" + ad +
                   $" | bottom area {GameObject.Find("BottomArea").transform.localPosition.y}" +
                   $" | buttons [{string.Join(", ", Object.FindObjectsOfType<HButton>().Where(b => b.MyButton.interactable).Select(b => b.GetType().Name).Distinct())}]";
        }

        private static string YesNo(bool value) => value ? "yes" : "no";

        /// <summary>
        /// Clicks the n-th active button or toggle of that view type, as a finger would; says what
        /// happened.
        /// </summary>
        public static string Click(string view, int n)
        {
            // Only active views are found; n counts from 0 among those of the exact type name.
            var targets = Object.FindObjectsOfType<View>().Where(v => v.GetType().Name == view).ToArray();
            // The index is appended to the message only when it is above 0.
            if (n >= targets.Length) return "no active " + view + (n > 0 ? " " + n : "");
            var toggle = targets[n] as HToggle;
            if (toggle != null)
            {
                // A toggle is flipped whether or not it is interactable.
                toggle.MyToggle.isOn = !toggle.MyToggle.isOn;
                return view + " " + (toggle.MyToggle.isOn ? "on" : "off");
            }
            var button = targets[n] as HButton;
            if (button == null || !button.MyButton.interactable) return view + " can't be clicked";
            button.MyButton.onClick.Invoke();
            return "clicked " + view;
        }

        /// <summary>A new object: a root is held inactive until it is built, a child goes under its parent.</summary>
        private static GameObject Node(string name, GameObject parent = null, bool ui = false)
        {
            // UI nodes get a RectTransform.
            var node = ui ? new GameObject(name, typeof(RectTransform)) : new GameObject(name);
            // A root stays inactive so every component and field is set before Awake runs on
            // activation; children are inactive through their root until then.
            if (parent == null) node.SetActive(false);
            else node.transform.SetParent(parent.transform, false);
            return node;
        }

        private static CircleCollider2D Trigger(GameObject node, float radius)
        {
            var collider = node.AddComponent<CircleCollider2D>();
            collider.radius = radius;
            collider.isTrigger = true;
            return collider;
        }

        private static Sprite BlankSprite(int width, int height) =>
            Sprite.Create(new Texture2D(width, height), new Rect(0, 0, width, height), new Vector2(0.5f, 0.5f));

        /// <summary>
        /// One channel at 44100 Hz: 0.2 s gives 8820 samples.
        /// </summary>
        private static AudioClip Clip(string name, float seconds) => AudioClip.Create(name, (int)(44100 * seconds), 1, 44100, false);
    }
}
