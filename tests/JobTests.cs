/*
 * Plays the game end to end through the Player that the base class makes. Each test waits in game
 * seconds, clicks buttons by object name or sends touches in screen pixels, then reads the scene
 * index, label texts, active flags and component fields. The tests walk the menu flow in this
 * order: 0 splash, 1 menu, 2 instructions, 5 a stop between Play and the game scene 3, and 4 game
 * over. StartGame skips the menus and seeds the saved coin balance before scene 3 loads, so most
 * timings count from that load. Waits add up one after another, and the first enemy appears 1.5 s
 * into the game.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>One test a job, as a user plays it through the player.</summary>
public class JobTests : PlayerTest
{
    /// <summary>
    /// At 2.9 s the splash is still up and at 3.1 s the menu is, so the switch falls within 0.1 s
    /// of the 3 s mark; later tests wait 3.1 s for the same reason.
    /// </summary>
    [Fact]
    public void Splash_opens_the_menu_after_three_seconds()
    {
        player.Wait(2.9f);
        Assert.Equal(0, EngineHost.SceneIndex);
        player.Wait(0.2f);
        Assert.Equal(1, EngineHost.SceneIndex);
    }

    [Fact]
    public void Menu_buttons_lead_to_their_scenes_and_quit_ends_the_program()
    {
        player.Wait(3.1f);
        player.Click("Instructions");
        Assert.Equal(2, EngineHost.SceneIndex);
        player.Click("Home");
        Assert.Equal(1, EngineHost.SceneIndex);
        // Pass 0 leaves the paused game by Home, back to the menu; pass 1 leaves it by GameOver,
        // which is why the scene after the loop is 4.
        for (int game = 0; game < 2; game++)
        {
            // The second time the menu is reached from a paused game, with time stopped.
            player.Click("Play");
            Assert.Equal(5, EngineHost.SceneIndex);
            // Checked on both passes, so the game is entered with time running even after a pause
            // stopped it.
            Assert.Equal(1, Time.timeScale);
            // Scene 5 gives way to the game scene 3 within 1.1 s.
            player.Wait(1.1f);
            Assert.Equal(3, EngineHost.SceneIndex);
            player.Click("Pause");
            player.Click(game == 0 ? "Home" : "GameOver");
        }
        Assert.Equal(4, EngineHost.SceneIndex);
        // Click reports true only if the button was interactable and active; on the game-over
        // scene Quit ends the program at once, whereas on the menu it only opens a box.
        Assert.True(player.Click("Quit"));
        Assert.True(EngineHost.QuitRequested);
        // PlayerPrefs.txt lives in this test's own temporary folder, so the file can only have
        // been written during this run.
        Assert.True(File.Exists("PlayerPrefs.txt"));
    }

    [Fact]
    public void Quit_box_is_hidden_until_quit_and_yes_ends_the_program()
    {
        player.Wait(3.1f);
        // On the menu Quit asks first: No closes the box without quitting, and only Yes quits.
        Assert.False(Active("QuitBox"));
        player.Click("Quit");
        Assert.True(Active("QuitBox"));
        player.Click("No");
        Assert.False(Active("QuitBox"));
        player.Click("Quit");
        player.Click("Yes");
        Assert.True(EngineHost.QuitRequested);
    }

    [Fact]
    public void Settings_panel_switches_the_music_off_and_on()
    {
        player.Wait(3.1f);
        // The menu is left for Instructions and reached again by Home before Settings is tried, so
        // the panel is checked as hidden on a menu loaded a second time.
        player.Click("Instructions");
        player.Click("Home");
        Assert.False(Active("SettingsPanel"));
        player.Click("Settings");
        Assert.True(Active("SettingsPanel"));
        var music = Get<AudioSource>("MusicPlayer");

        // Half a second after the first click the music is silent and the button shows the off
        // sprite.
        player.Click("Music");
        player.Wait(0.5f);
        Assert.Equal(0, music.volume);
        Assert.Equal("music off", Get<Image>("Music").sprite.name);

        player.Click("Music");
        player.Wait(0.5f);
        // Turning the music back on fades the volume in rather than setting it: between 0.2 and
        // 0.5 after half a second, settled near 0.65 a second later.
        Assert.InRange(music.volume, 0.2f, 0.5f);
        player.Wait(1);
        Assert.InRange(music.volume, 0.65f, 0.66f);
        Assert.Equal("music on", Get<Image>("Music").sprite.name);

        player.Click("Close");
        Assert.False(Active("SettingsPanel"));
    }

    [Fact]
    public void One_music_player_plays_each_scenes_clip_with_its_cap()
    {
        // Taken at the splash, before any scene change, so Expect can prove that this same
        // AudioSource carries on through every later scene.
        var music = Get<AudioSource>("MusicPlayer");
        void Expect(int scene, string clip, float volume)
        {
            Assert.Equal(scene, EngineHost.SceneIndex);
            // Both the same object and exactly one music script: no scene load leaves a second
            // copy.
            Assert.Same(music, Find<BackgroundMUSIC_CR>().GetComponent<AudioSource>());
            Assert.Single(EngineHost.Objects, go => go.GetComponent<BackgroundMUSIC_CR>() != null);
            Assert.Equal(clip, music.clip.name);
            Assert.True(music.isPlaying);
            // Each scene has its own cap: 0.5 in the menu and instructions, 0.4 in the game and
            // game over.
            Assert.Equal(volume, music.volume);
        }
        player.Wait(3.1f);
        Expect(1, "menu music", 0.5f);
        player.Click("Instructions");
        Expect(2, "instructions music", 0.5f);
        player.Click("Home");
        player.Click("Play");
        // In scene 5, between Play and the game, the music is stopped.
        Assert.False(music.isPlaying);
        player.Wait(1.1f);
        Expect(3, "game music", 0.4f);
        player.Click("Pause");
        player.Click("GameOver");
        Expect(4, "game over music", 0.4f);
    }

    [Fact]
    public void Waves_spawn_each_steps_mix_at_the_spawn_points_and_show_the_banner()
    {
        StartGame();
        var spawns = new List<(int frame, GameObject enemy, Vector3 at)>();
        // frame counts ticks of 1/60 s, and a spawn found after a wait is logged with that frame,
        // so frame / 60 is its time in seconds.
        for (int frame = 2; frame <= 56 * 60; frame++)
        {
            player.Wait(1 / 60f);
            // A clone not yet logged is new this frame; its position is taken at once, before it
            // walks, which is why y must still be 10.
            foreach (var go in EngineHost.Objects.Where(go => go.name.EndsWith("(Clone)") && spawns.All(s => s.enemy != go)))
                spawns.Add((frame, go, go.transform.position));
            // The banner's window is checked from both sides: hidden at 0.83 s and 3.17 s, shown
            // at 1.17 s and 2.83 s.
            if (frame == 50 || frame == 190) Assert.False(Active("WaveBanner"));
            if (frame == 70 || frame == 170) Assert.True(Active("WaveBanner"));
            if (frame == 70) Assert.Equal(("Wave 1", "Walkers", "Wave 1"), (Label("BannerTitle"), Label("BannerText"), Label("WaveTitle")));
            // Frame 2050 is about 34.2 s, when wave 2's banner is up with its own texts.
            if (frame == 2050)
            {
                Assert.True(Active("WaveBanner"));
                Assert.Equal(("Wave 2", "Walkers, then brutes"), (Label("WaveTitle"), Label("WaveText")));
            }
        }
        Assert.Equal(3, EngineHost.SceneIndex);
        Assert.All(spawns, s => Assert.Contains(s.at.x, new[] { -3f, 0f, 3f }));
        Assert.All(spawns, s => Assert.Equal(10, s.at.y));
        // Wave 1: every 4 s from 1.5 s; wave 2: every 3.8 s from 34.5 s, then kinds 1 and 2 from 51.2 s.
        var firstKind = spawns.Where(s => s.frame < 51.1 * 60).ToList();
        // The cut at 51.1 × 60 = 3066 frames falls just before the mixed spawns begin, and every
        // spawn before it is kind 1.
        Assert.Equal(13, firstKind.Count);
        Assert.All(firstKind, s => Assert.Equal("Zombie_1(Clone)", s.enemy.name));
        // Frames 90 and 330 are 1.5 s and 5.5 s, the 4 s rhythm of wave 1.
        Assert.Equal(new[] { 90, 330 }, firstKind.Take(2).Select(s => s.frame));
        var mix = spawns.Skip(13).ToList();
        // By 56 s the mix has made two enemies, each of kind 1 or 2.
        Assert.Equal(2, mix.Count);
        Assert.All(mix, s => Assert.Contains(s.enemy.name, new[] { "Zombie_1(Clone)", "Zombie_2(Clone)" }));
    }

    [Fact]
    public void A_fence_wounds_a_touching_enemy_until_it_dies_for_a_kill_and_coins()
    {
        StartGame();
        // At 1.5 s the first walker has just spawned; another 1.5 s brings it down onto fence 1.
        player.Wait(1.5f);
        var enemy = Get<EnemyController>("Zombie_1(Clone)");
        var bar = player.Find("HealthBar").transform;
        float y = enemy.transform.position.y;
        player.Wait(1.5f);
        Assert.True(enemy.transform.position.y < y);
        float health = enemy.currentHealth;
        Assert.InRange(health, 1, 29);
        // The bar's x scale is the health's share of the full 30: 15 health would give 0.5.
        Assert.Equal(health / 30, bar.localScale.x, 4);
        player.Wait(1 / 60f);
        // One more frame takes exactly 1, fence 1's damage at level 1 while the enemy touches it.
        Assert.Equal(health - 1, enemy.currentHealth, 4);
        player.Wait(1);
        // A destroyed object compares equal to null, so this proves the enemy was removed within
        // the second.
        Assert.True(enemy == null);
        // One kill, shown with a leading space, earns 10 coins from a zero balance.
        Assert.Equal((1, " 1", "10"), (KillsManager.currKills, Label("Kills"), Label("Coins")));
    }

    [Fact]
    public void An_enemy_reaching_the_base_ends_the_game_with_its_kills_and_best_streak()
    {
        StartGame();
        // By 3.5 s the first walker is dead, so the kills cannot stay at zero; Zombie_2 is then
        // called on the wave manager, and the loop runs until the scene changes or 20 s pass.
        player.Wait(3.5f);
        Find<WaveManager>().Zombie_2();
        string kills = null;
        for (int frame = 0; frame < 20 * 60 && EngineHost.SceneIndex == 3; frame++)
        {
            // Read before each wait, so after the loop kills holds the last count shown in the
            // game scene.
            kills = Label("Kills");
            player.Wait(1 / 60f);
        }
        Assert.Equal(4, EngineHost.SceneIndex);
        Assert.NotEqual(" 0", kills);
        Assert.Equal(kills, Label("GameKills"));
        // In a first game the best streak equals this game's kills.
        Assert.Equal(kills, Label("BestStreak"));
    }

    [Fact]
    public void Kills_are_counted_and_the_best_streak_comes_back_next_game()
    {
        StartGame();
        player.Wait(3.5f);
        // The best streak and the saved KillStreak follow the kills during play, not only at game
        // over.
        Assert.Equal((" 1", " 1", " 1"), (Label("Kills"), Label("UpgradeKills"), Label("BestStreak")));
        Assert.Equal(1, PlayerPrefs.GetInt("KillStreak"));
        player.Click("Pause");
        player.Click("GameOver");
        // Retry leads back to the game scene within 1.1 s, with the kills at zero and the stored
        // best of 1 shown.
        player.Click("Retry");
        player.Wait(1.1f);
        Assert.Equal(3, EngineHost.SceneIndex);
        Assert.Equal((" 0", " 1"), (Label("Kills"), Label("BestStreak")));
    }

    [Fact]
    public void Coin_balance_is_restored_shown_saved_and_never_below_zero()
    {
        StartGame(250);
        // The upgrade panel's label carries a leading space and the main one does not.
        Assert.Equal(("250", " 250"), (Label("Coins"), Label("UpgradeCoins")));
        Find<CoinCR>().minusCoins(100);
        // A change in the balance reaches the label and the saved value by the next frame.
        player.Wait(1 / 60f);
        Assert.Equal(("150", 150), (Label("Coins"), PlayerPrefs.GetInt("currentCurrency")));
        // Taking 400 from 150 floors the balance at 0 instead of going to -250.
        Find<CoinCR>().minusCoins(400);
        player.Wait(1 / 60f);
        Assert.Equal(("0", 0), (Label("Coins"), PlayerPrefs.GetInt("currentCurrency")));
        player.Wait(3.5f);
        // The first kill, near 3 s, then adds 10.
        Assert.Equal(("10", 10), (Label("Coins"), PlayerPrefs.GetInt("currentCurrency")));
        // Reset clears the saved balance at once, with no frame needed.
        CoinCR.Reset();
        Assert.Equal(0, PlayerPrefs.GetInt("currentCurrency"));
    }

    [Fact]
    public void Pause_stops_time_enemies_spawning_dragging_and_lights_until_resume()
    {
        StartGame();
        // 1.6 s, so the first walker, spawned at 1.5 s, exists to be watched.
        player.Wait(1.6f);
        player.Click("Pause");
        Assert.Equal(0, Time.timeScale);
        Assert.True(Active("PauseMenu"));
        // Pause hides every HUD group.
        Assert.False(Active("BaseButtons") || Active("BaseValues") || Active("WaveLabels"));
        var enemy = player.Find("Zombie_1(Clone)").transform;
        var (y, lights, objects) = (enemy.position.y, Active("Light_1"), EngineHost.Objects.Count);
        // This is the same 72-pixel drag that moves a bomb 1.5 units in the drag test, yet Bomb_1
        // must stay at -4.5 while paused.
        player.Touch(TouchPhase.Began, 54, 192);
        player.Touch(TouchPhase.Moved, 126, 192);
        // Ten seconds span several light switches and spawn times, so any change of position,
        // light or object count would mean time ran.
        player.Wait(10);
        Assert.Equal((y, lights, objects), (enemy.position.y, Active("Light_1"), EngineHost.Objects.Count));
        Assert.Equal(-4.5f, player.Find("Bomb_1").transform.position.x);

        player.Click("Resume");
        Assert.Equal(1, Time.timeScale);
        Assert.False(Active("PauseMenu"));
        Assert.True(Active("BaseButtons") && Active("BaseValues") && Active("WaveLabels"));
        // After Resume the walker moves down again.
        player.Wait(0.5f);
        Assert.True(enemy.position.y < y);
    }

    [Fact]
    public void Upgrading_a_fence_takes_its_price_and_raises_level_damage_and_price()
    {
        // 335 coins buy fence 1's upgrade at 160 and leave 175.
        StartGame(335);
        player.Click("Upgrade");
        // Opening the upgrade panel pauses the game.
        Assert.True(GameManager.Instance.Paused);
        Assert.Equal(0, Time.timeScale);
        Assert.True(Get<Button>("UpgradeFence1").interactable);
        // coinText[0] is the price colour for an affordable upgrade and coinText[1] the colour for
        // one out of reach.
        Assert.Equal(Find<UpgradeManager>().coinText[0], Get<Text>("Fence1Price").color);

        player.Click("UpgradeFence1");
        // Two frames let the panel refresh its labels and buttons after the purchase.
        player.Wait(2 / 60f);
        var fence = Find<FenceCR_1>();
        // Level 2 raises the damage to 1.3 and the next price to 360.
        Assert.Equal((2, 1.3f, 360), (fence.currLevel, fence.currDMG_1, FenceCR_1.moneyRequired_1));
        Assert.Equal(("175", "LEVEL 2", "fence level 2"), (Label("Coins"), Label("Fence1Level"), Get<Image>("Fence1Image").sprite.name));
        Assert.Equal("360", Label("Fence1Price"));
        // The animator's flag moves from the level 1 state to level 2.
        Assert.True(fence.anim.GetBool("_leve_2"));
        Assert.False(fence.anim.GetBool("_leve_1"));
        // 175 coins are 5 short of fence 2's 180.
        Assert.False(player.Click("UpgradeFence2"));
        Assert.Equal(Find<UpgradeManager>().coinText[1], Get<Text>("Fence2Price").color);
    }

    [Fact]
    public void Fence_3_unlocks_from_wave_5_for_600_coins()
    {
        // 5000 coins cover four upgrades each of fences 1 and 2, taking both to level 5.
        StartGame(5000);
        player.Click("Upgrade");
        for (int level = 2; level <= 5; level++)
        {
            player.Click("UpgradeFence1");
            player.Click("UpgradeFence2");
        }
        player.Click("Close");
        // 300 s and then 63 more bring the game to wave 5; before that, fence 3 shows only as
        // locked and its object is inactive.
        player.Wait(300);
        player.Click("Upgrade");
        Assert.True(Active("Fence3Locked"));
        Assert.False(Active("Fence3Unlock") || Active("Fence3Owned") || Active("Fence_3"));
        player.Click("Close");
        player.Wait(63);
        Assert.Equal(5, Find<WaveManager>().WaveNumber);
        player.Click("Upgrade");
        Assert.True(Active("Fence3Unlock"));
        Assert.Equal("600", Label("UnlockPrice"));

        // Enabled at the price or above.
        foreach (var (coins, enabled) in new[] { (600, true), (599, false), (601, true) })
        {
            // Set directly; the button follows one frame later.
            CoinCR.Currency = coins;
            player.Wait(1 / 60f);
            Assert.Equal(enabled, Get<Button>("UnlockFence3").interactable);
        }
        CoinCR.Currency = 1000;
        // An enemy made before the unlock is wounded by fence 3 all the same.
        var enemy = Spawn(5, 3, -1.5f);
        player.Wait(1 / 60f);
        Assert.True(player.Click("UnlockFence3"));
        player.Wait(1 / 60f);
        // 1000 less the 600 unlock price.
        Assert.Equal(400, CoinCR.Currency);
        Assert.True(Active("Fence3Owned"));
        Assert.False(Active("Fence3Unlock") || Active("Fence3Locked"));
        player.Click("Close");
        Assert.True(Active("Fence_3"));
        // After half a second of play, a single frame takes exactly 1 from that enemy.
        player.Wait(0.5f);
        float health = enemy.currentHealth;
        player.Wait(1 / 60f);
        Assert.Equal(health - 1, enemy.currentHealth, 4);
    }

    [Fact]
    public void A_bomb_destroys_the_first_enemy_it_touches_blasts_and_goes()
    {
        StartGame();
        var bomb = player.Find("Bomb_1");
        // A kind 2 enemy spawned 2 units above Bomb_1, which sits at (-4.5, -6), reaches it within
        // 0.4 s.
        var enemy = Spawn(2, -4.5f, -4);
        player.Wait(0.4f);
        Assert.True(bomb.GetComponent<Animator>().GetBool("_BombBlast"));
        // The blast flag is raised first; the enemy is gone by 0.6 s.
        Assert.True(enemy != null);
        player.Wait(0.2f);
        Assert.True(enemy == null);
        Assert.Equal("explosion", bomb.GetComponent<AudioSource>().lastOneShot.name);
        Assert.Equal(0.7f, bomb.GetComponent<AudioSource>().volume);
        Assert.False(bomb.GetComponent<BoxCollider>().enabled);
        // A bomb kill credits neither a kill nor coins.
        Assert.Equal((0, 0), (KillsManager.currKills, CoinCR.Currency));
        // With the bomb's collider off, a second enemy on the same spot is left alone, and the
        // bomb object itself goes between 2.45 s and 2.65 s after the first spawn.
        var second = Spawn(5, -4.5f, -4);
        player.Wait(1.85f);
        Assert.True(second != null && bomb != null);
        player.Wait(0.2f);
        Assert.True(bomb == null);

        // BG, called directly, reaches Bomb_2's AudioSource too and mutes it within two frames.
        SettingsManager.instance.BG();
        player.Wait(2 / 60f);
        Assert.Equal(0, Get<AudioSource>("Bomb_2").volume);
    }

    [Fact]
    public void A_touch_on_a_bomb_drags_it_sideways_inside_the_screen()
    {
        StartGame();
        var bomb = player.Find("Bomb_1").transform;
        // The touch begins on Bomb_1; a 72-pixel move right carries it from -4.5 to -3, and the
        // 50-pixel rise is ignored.
        player.Touch(TouchPhase.Began, 60, 200);
        player.Touch(TouchPhase.Moved, 132, 250);
        Assert.Equal(-3f, bomb.position.x, 3);
        Assert.Equal(-6f, bomb.position.y);
        // Dragged far left, it stops at -5.625, the edge the drag is held to.
        player.Touch(TouchPhase.Moved, -100, 200);
        Assert.Equal(-5.625f, bomb.position.x, 3);
        player.Touch(TouchPhase.Ended, -100, 200);
        // After Ended, later moves steer nothing.
        player.Touch(TouchPhase.Moved, 270, 200);
        Assert.Equal(-5.625f, bomb.position.x, 3);
        // A touch that begins beside the bomb picks nothing up.
        player.Touch(TouchPhase.Began, 270, 192);
        player.Touch(TouchPhase.Moved, 54, 192);
        Assert.Equal(-5.625f, bomb.position.x, 3);
    }

    [Fact]
    public void Lights_toggle_every_1_9_seconds_after_0_9()
    {
        StartGame();
        // The waits add up to 0.85, 0.95, 2.75, 2.85, 4.65 and 4.75 s, 0.05 s either side of
        // switches at 0.9, 2.8 and 4.7 s; both lights always match.
        var expected = new[] { (0.85f, false), (0.1f, true), (1.8f, true), (0.1f, false), (1.8f, false), (0.1f, true) };
        foreach (var (wait, on) in expected)
        {
            player.Wait(wait);
            Assert.Equal((on, on), (Active("Light_1"), Active("Light_2")));
        }
    }
}
