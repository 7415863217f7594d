/*
 * Pins down the rules that the job tests rely on, each in a fresh game scene: upgrade button state
 * and price colour against the coin balance, the damage an enemy takes each frame from whichever
 * fence it touches, and the best streak surviving a weaker game. Balances are set directly on
 * CoinCR and read back one frame later, after the panel has had a frame to follow them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.UI;
using Xunit;

/// <summary>The rules that the jobs rest on.</summary>
public class RuleTests : PlayerTest
{
    [Fact]
    public void Upgrade_buttons_follow_the_balance_against_the_price()
    {
        StartGame();
        // Unlocked directly, without the 600-coin price or the wait for wave 5.
        Find<Fence_3_Manager>().UnlockFence_3();
        player.Click("Upgrade");
        var colours = Find<UpgradeManager>().coinText;
        // Fence 1 costs 160 and fence 3 400: enabled at the price or above, disabled below it, also
        // when the balance falls short by less than 10 after the button was enabled.
        var cases = new[] { (400, true, true), (395, true, false), (160, true, false), (155, false, false), (0, false, false) };
        foreach (var (coins, fence1, fence3) in cases)
        {
            CoinCR.Currency = coins;
            player.Wait(1 / 60f);
            // coins rides along in both tuples so that a failure names its case; 395 clears fence
            // 1's 160 but falls 5 short of fence 3's 400.
            Assert.Equal((coins, fence1, fence3), (coins, Get<Button>("UpgradeFence1").interactable, Get<Button>("UpgradeFence3").interactable));
            Assert.Equal(colours[fence1 ? 0 : 1], Get<Text>("Fence1Price").color);
            Assert.Equal(colours[fence3 ? 0 : 1], Get<Text>("Fence3Price").color);
        }
    }

    [Fact]
    public void An_enemy_takes_the_damage_of_the_fence_it_touches_and_none_between_fences()
    {
        // 160 coins pay exactly for fence 1's upgrade, leaving fence 1 at level 2 and fence 2 at
        // level 1.
        StartGame(160);
        player.Click("Upgrade");
        player.Click("UpgradeFence1");
        player.Click("Close");
        // The second enemy reaches fence 2 while the first is still at fence 1.
        var enemies = new[] { Spawn(3, -4.5f, 6.05f), Spawn(3, 3, 2.2f) };
        var drops = new[] { new List<double>(), new List<double>() };
        // Over 2 s, each list records a loss only when it differs from the previous frame's,
        // rounded to 3 places so float noise adds nothing: enemy 0 loses 1.3 at fence 1, nothing
        // between the fences, then 1 at fence 2; enemy 1 loses 1 at fence 2 and then nothing.
        for (int frame = 0; frame < 120; frame++)
        {
            var health = enemies.Select(enemy => enemy.currentHealth).ToArray();
            player.Wait(1 / 60f);
            for (int i = 0; i < 2; i++)
            {
                double drop = Math.Round(health[i] - enemies[i].currentHealth, 3);
                if (drops[i].Count == 0 ? drop != 0 : drops[i][^1] != drop) drops[i].Add(drop);
            }
        }
        Assert.Equal(new[] { 1.3, 0, 1 }, drops[0]);
        Assert.Equal(new[] { 1.0, 0 }, drops[1]);
    }

    [Fact]
    public void The_best_streak_stays_when_a_game_ends_with_fewer_kills()
    {
        UnityEngine.PlayerPrefs.SetInt("KillStreak", 5);
        StartGame();
        player.Wait(3.5f);
        player.Click("Pause");
        player.Click("GameOver");
        // A game with 1 kill leaves the stored best of 5 in the label and in PlayerPrefs.
        Assert.Equal((" 1", " 5"), (Label("GameKills"), Label("BestStreak")));
        Assert.Equal(5, UnityEngine.PlayerPrefs.GetInt("KillStreak"));
    }
}
