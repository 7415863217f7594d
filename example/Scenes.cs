// The player's six scenes, in place of Unity's scene files: each builds, from the scripts, the objects
// that they look up or bind, and sets the values that a scene's inspector would. Objects that others
// find in their Start are made before those others.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public partial class Player
{
    /// <summary>The layer that bombs sit on and TouchDrag's mask names.</summary>
    public const int TouchLayer = 9;

    /// <summary>
    /// Builds scene 0. Each object joins the engine's list as it is made, so the next frame wakes
    /// and starts them in this order, and all of them exist before any Start runs.
    /// </summary>
    static void Splash()
    {
        Make("Splash").AddComponent<Awake>();

        var music = Make("MusicPlayer");
        // This source is added ahead of the music script, so GetComponent<AudioSource> on this
        // object returns it; the volume setter clamps to 0..1, which keeps 0.5 as given.
        music.AddComponent<AudioSource>().volume = 0.5f;
        var player = music.AddComponent<BackgroundMUSIC_CR>();
        player.StartMenuMusic = new AudioClip("menu music");
        player.LVL_Music = new AudioClip("instructions music");
        player.GameMusic = new AudioClip("game music");
        player.GameOverMusic = new AudioClip("game over music");
        player.Blank = new AudioClip("blank");
        player.Musiic_ON_OFF = true;

        var settings = Make("SettingsManager");
        // The music script gets the settings GameObject itself, not the SettingsManager component,
        // which is added to it on the next line.
        player.MySettingManger = settings;
        var manager = settings.AddComponent<SettingsManager>();
        manager.ON_OFF = new[] { new Sprite("music on"), new Sprite("music off") };
        manager.SettingsIU = Make("SettingsPanel");
        // Each click handler is a method group bound now to this manager instance, so the listener
        // stays tied to this component.
        manager.Music_BT = MakeButton("Music", manager.SettingsIU, manager.BG);
        MakeButton("Close", manager.SettingsIU, manager.Close_BT);
        // The panel is hidden only after its buttons are made; they stay active themselves but are
        // inactive in the hierarchy, and Player.Show skips the whole panel.
        manager.SettingsIU.SetActive(false);
    }

    static void Menu()
    {
        // The menu buttons are children of the ButtonManager's own object, while the dialogue's
        // Yes and No sit under QuitBox.
        var buttons = Make("Menu").AddComponent<ButtonManager>();
        var quit = Make("QuitDialogueBox").AddComponent<QuitDialogueBox>();
        // QuitBox is a root object, not a child of the dialogue's object, and this builder leaves
        // it active.
        quit._quitBox = Make("QuitBox");
        MakeButton("Play", buttons.gameObject, buttons.Game_1);
        MakeButton("Instructions", buttons.gameObject, buttons.Instructions);
        MakeButton("Settings", buttons.gameObject, buttons.Settings_BT);
        MakeButton("Quit", buttons.gameObject, quit.QuitOn);
        Label("Question", quit._quitBox, "Quit the game?");
        MakeButton("Yes", quit._quitBox, quit.QuitApp);
        MakeButton("No", quit._quitBox, quit.Close_BT);
    }

    static void Instructions()
    {
        var buttons = Make("Instructions").AddComponent<ButtonManager>();
        Label("Text", buttons.gameObject, "Upgrade the fences with coins and drag bombs into the zombies' path.");
        MakeButton("Home", buttons.gameObject, buttons.Home);
    }

    static void Loading() => Make("Loading").AddComponent<Loading>();

    static void GameOver()
    {
        var kills = Make("KillsManager").AddComponent<KillsManager>();
        // The live-kills label has no parent and is hidden at once, so Player.Show never lists it.
        var current = Label("CurrentKills", null);
        current.gameObject.SetActive(false);
        // Both slots of KillsDisplay hold that one hidden label, so text written to either index
        // lands on the same label and stays out of view.
        kills.KillsDisplay = new[] { current, current };
        kills.GameOverKillsDispaly = Label("GameKills", kills.gameObject);
        kills.HighKillStreak = new[] { Label("BestStreak", kills.gameObject) };

        var buttons = Make("Buttons").AddComponent<ButtonManager>();
        // Retry binds Game_1, the same handler the menu's Play button uses.
        MakeButton("Retry", buttons.gameObject, buttons.Game_1);
        MakeButton("Home", buttons.gameObject, buttons.Home);
        MakeButton("Quit", buttons.gameObject, buttons.Quit);
    }

    /// <summary>The screen is 540 by 960 pixels: x from -5.625 to 5.625, y from -10 to 10. Enemies come
    /// from the top, meet fences 1, 2 and 3 at y 5, 1 and -3, bombs at -6, and the base at -9.5.</summary>
    static void Game()
    {
        var camera = Make("Main Camera", null, 0, 0, -10);
        camera.tag = "MainCamera";
        // Size 10 makes the view 20 units tall; at 540 by 960 pixels the half width is 10 × 540 /
        // 960 = 5.625, so the 11.25-wide fence and base boxes span the screen.
        camera.AddComponent<Camera>().orthographicSize = 10;

        var game = Make("GameManager").AddComponent<GameManager>();
        // A second script on the GameManager object; its Home and GameOver handlers serve the
        // pause menu.
        var buttons = game.gameObject.AddComponent<ButtonManager>();
        game.BaseButtons = Make("BaseButtons");
        game.BaseValues = Make("BaseValues");
        game.PauseMenuCanvas = Make("PauseMenu");
        var menu = game.UpgradeMenu = Make("UpgradeMenu");
        MakeButton("Pause", game.BaseButtons, game.PauseGame);
        MakeButton("Upgrade", game.BaseButtons, game.Upgrade);
        MakeButton("Resume", game.PauseMenuCanvas, game.Resume);
        MakeButton("Home", game.PauseMenuCanvas, buttons.Home);
        MakeButton("GameOver", game.PauseMenuCanvas, buttons.GameOver);
        MakeButton("Close", menu, game.Resume);

        // Fence 3's upgrade panel is the one Fence_3_Manager shows once it is bought.
        var owned = Make("Fence3Owned", menu);
        // The third entry is the owned panel, so the loop puts fence 3's price, image and level
        // under Fence3Owned instead of a panel of its own.
        var panels = new[] { Make("Fence1Panel", menu), Make("Fence2Panel", menu), owned };
        var fences = new GameObject[3];
        var prices = new Text[3];
        var images = new Image[3];
        var levels = new Text[3];
        for (int i = 0; i < 3; i++)
        {
            // Fence i + 1 sits at y 5 - 4i: i = 0, 1 and 2 give 5, 1 and -3; names and tags count
            // from 1.
            fences[i] = Make("Fence_" + (i + 1), null, 0, 5 - 4 * i);
            fences[i].tag = "Fence_" + (i + 1);
            // Layer 8 is bit 256, which the touch mask of 512 set below does not include.
            fences[i].layer = 8;
            fences[i].AddComponent<BoxCollider>().size = new Vector3(11.25f, 1, 1);
            fences[i].AddComponent<Animator>();
            prices[i] = Label("Fence" + (i + 1) + "Price", panels[i]);
            images[i] = Make("Fence" + (i + 1) + "Image", panels[i]).AddComponent<Image>();
            levels[i] = Label("Fence" + (i + 1) + "Level", panels[i]);
        }
        // Each fence script gets the price label from its own panel as myCoin.
        fences[0].AddComponent<FenceCR_1>().myCoin = prices[0];
        fences[1].AddComponent<FenceCR_2>().myCoin = prices[1];
        fences[2].AddComponent<FenceCR_3>().myCoin = prices[2];

        var coins = Make("CoinCR").AddComponent<CoinCR>();
        // The coin count is shown twice: among the base values and in the upgrade menu.
        coins.currencyText = Label("Coins", game.BaseValues);
        coins.Upgrade_currencyText = Label("UpgradeCoins", menu);

        var kills = Make("KillsManager").AddComponent<KillsManager>();
        // Two separate kill displays here, unlike the game-over scene, where both slots share one
        // hidden label.
        kills.KillsDisplay = new[] { Label("Kills", game.BaseValues), Label("UpgradeKills", menu) };
        kills.HighKillStreak = new[] { Label("BestStreak", game.BaseValues) };
        kills.GameOverKillsDispaly = Label("LastGameKills", game.PauseMenuCanvas);

        var waves = Make("WaveManager").AddComponent<WaveManager>();
        // Spawn points at x -3, 0 and 3 on the top edge, y 10; Select's index names them
        // SpawnPoint_1 to SpawnPoint_3.
        waves.SpawnPoints = new[] { -3f, 0f, 3f }.Select((x, i) => Make("SpawnPoint_" + (i + 1), null, x, 10).transform).ToArray();
        // Five enemy kinds, with health rising from 30 to 400 while speed drops from 0.05 to 0.03.
        waves.Enemy = new[] { Enemy(1, 30, 0.05f), Enemy(2, 90, 0.05f), Enemy(3, 150, 0.04f), Enemy(4, 250, 0.03f), Enemy(5, 400, 0.03f) };
        waves._WaveManager = Make("WaveLabels");
        waves._WaveCR = Make("WaveBanner");
        // Index 0 of WaveTitle and of CurrentWave lies under WaveLabels, and index 1 under
        // WaveBanner, so the two arrays pair up by index.
        waves.WaveTitle = new[] { Label("WaveTitle", waves._WaveManager), Label("BannerTitle", waves._WaveCR) };
        waves.CurrentWave = new[] { Label("WaveText", waves._WaveManager), Label("BannerText", waves._WaveCR) };
        waves.Waves = new[]
        {
            "Walkers", "Walkers, then brutes", "Brutes, then runners", "Walkers, brutes and runners",
            "Fence 3 for sale", "Tanks", "More tanks", "Giants, then all of them",
        };

        var upgrades = Make("UpgradeManager").AddComponent<UpgradeManager>();
        // Index 0 is green and index 1 red; Player.Show prints a label's color whenever it is not
        // white.
        upgrades.coinText = new[] { new Color(0, 1, 0), new Color(1, 0, 0) };
        upgrades.fence_1 = MakeButton("UpgradeFence1", panels[0], upgrades.Upgrade_Fence1);
        upgrades.fence_2 = MakeButton("UpgradeFence2", panels[1], upgrades.Upgrade_Fence2);
        // Fence 3's upgrade button sits on the owned panel, so it is hidden or shown together with
        // that panel.
        upgrades.fence_3 = MakeButton("UpgradeFence3", owned, upgrades.Upgrade_Fence3);

        var swap = Make("UpgradeImageSwap").AddComponent<UpgradeImageSwap>();
        // Range(1, 8) yields 1 through 8, giving sprites named fence level 1 to fence level 8.
        swap.AllFences = Enumerable.Range(1, 8).Select(level => new Sprite("fence level " + level)).ToArray();
        // Images and level labels are in fence order, with index 0 for fence 1.
        swap.currFence = images;
        swap.currText = levels;

        var fence3 = Make("Fence_3_Manager").AddComponent<Fence_3_Manager>();
        fence3.Fence_3 = fences[2];
        fence3.MyManager = owned;
        // The locked and unlock panels are further children of the upgrade menu, each carrying its
        // own text.
        fence3.LockManager = Make("Fence3Locked", menu);
        Label("LockedText", fence3.LockManager, "Fence 3 unlocks at wave 5");
        fence3.UnlockManager = Make("Fence3Unlock", menu);
        fence3.unlock_Text = Label("UnlockPrice", fence3.UnlockManager);
        fence3.Unlock_BT = MakeButton("UnlockFence3", fence3.UnlockManager, fence3.UnlockFence_3);

        // The base line at y -9.5 gets a box as wide as the fences, spanning the screen like
        // theirs.
        var area = Make("FriendlyArea", null, 0, -9.5f);
        area.AddComponent<BoxCollider>().size = new Vector3(11.25f, 1, 1);
        area.AddComponent<FriendlyArea>();

        var explosion = new AudioClip("explosion");
        foreach (var x in new[] { -4.5f, 4.5f })
        {
            // The bomb starts at x 0, y -6, while its life point sits at x -4.5 or 4.5; the sign
            // of x picks the name, and both bombs share one explosion clip.
            var bomb = Make(x < 0 ? "Bomb_1" : "Bomb_2", null, 0, -6);
            bomb.layer = TouchLayer;
            bomb.AddComponent<AudioSource>();
            bomb.AddComponent<Animator>();
            bomb.AddComponent<BoxCollider>();
            var bombs = bomb.AddComponent<Bombs>();
            bombs.Explosion = explosion;
            bombs.spawnLifePoint = Make(bomb.name + "_Point", null, x, -6).transform;
        }
        // 1 << 9 is 512, a mask with only the bomb layer's bit set.
        Make("TouchDrag").AddComponent<TouchDrag>().touchInputMask = 1 << TouchLayer;

        var lights = Make("LightBlinking").AddComponent<LightBlinking>();
        // Two lights near the base, at x -5 and 5, y -9.
        lights.DR_Light = new[] { Make("Light_1", null, -5, -9), Make("Light_2", null, 5, -9) };
    }

    /// <summary>An enemy prefab: a level-1 fence stops kind 1; stronger kinds get through unless fences are upgraded.</summary>
    static GameObject Enemy(int kind, float health, float speed)
    {
        var enemy = Make("Zombie_" + kind);
        enemy.tag = "Enemy";
        enemy.AddComponent<Animator>();
        enemy.AddComponent<BoxCollider>();
        var controller = enemy.AddComponent<EnemyController>();
        controller.currentHealth = health;
        controller.EnemySpeed = speed;
        // The bar is made while the enemy is at the origin, so its local offset is 0.7, and clones
        // keep that offset above themselves.
        controller.HealthBar = Make("HealthBar", enemy, 0, 0.7f);
        // The template and its health bar leave the engine's object list, so only clones made from
        // it take part in frames, triggers and lookups.
        EngineHost.KeepAsPrefab(enemy);
        return enemy;
    }

    /// <summary>
    /// Coordinates are world ones, since the Transform setter subtracts the parent's position; each
    /// new object joins the engine's list at once, so the order in which objects are made is their
    /// update order.
    /// </summary>
    static GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0)
    {
        var go = new GameObject(name);
        go.transform.parent = parent?.transform;
        go.transform.position = new Vector3(x, y, z);
        return go;
    }

    static Text Label(string name, GameObject parent, string text = "")
    {
        var label = Make(name, parent).AddComponent<Text>();
        label.text = text;
        return label;
    }

    static Button MakeButton(string name, GameObject parent, Action onClick)
    {
        var go = Make(name, parent);
        // Each button also carries an Image on its own object, added before the Button.
        go.AddComponent<Image>();
        var button = go.AddComponent<Button>();
        button.onClick.AddListener(onClick);
        return button;
    }
}
