/*
 * Drives the select screen only through Program's typed commands, then reads the results back from
 * the Program button and text fields and from PlayerPrefs in memory. Every test begins with Buka,
 * which clears the stored keys, sets a starting coin count and rebuilds the screen. The tests
 * check which bike is shown, what buying costs and unlocks, which buttons can be pressed, and
 * which scene play and back load.
 */
using UnityEngine;
using Xunit;

// The engine's state is static: one class, so the tests never run in parallel.
public class PlayerDemoTests {
    static void Buka(int uang) {
        // DeleteAll only clears the in-memory keys, which also drops anything read from an
        // existing PlayerPrefs.txt, so earlier runs or tests don't leak in.
        PlayerPrefs.DeleteAll();
        PlayerPrefs.SetInt("Uang", uang);
        Program.Load();
    }

    static void Next() {
        Program.Perintah("next");
        // Exactly one Move must remain, meaning the previous bike's copy rode its distance away
        // and removed itself within the 20 frames.
        Assert.Single(Engine.scene, g => g.GetComponent<Player_Select.Move>() != null);
        Assert.True(Program.next.interactable);
    }

    [Fact]
    public void BukaLayar() {
        Buka(300);
        Assert.Equal("buka", PlayerPrefs.GetString("1", ""));
        Assert.Equal("300", Program.JumlahUang.text);
        Assert.Equal(0, PlayerPrefs.GetInt("PlayerIndex", -1));
        Assert.True(Program.next.interactable);

        for (int i = 2; i < 6; i++) {
            PlayerPrefs.SetString(i.ToString(), "buka");
        }
        // With bikes 2 to 5 also unlocked, reopening the screen is expected to empty the coins,
        // set "complete" and disable Buy.
        Program.Load();
        Assert.Equal(0, PlayerPrefs.GetInt("Uang", -1));
        Assert.Equal("true", PlayerPrefs.GetString("complete", ""));
        Assert.False(Program.buy.enabled);
    }

    [Fact]
    public void NextMotor() {
        Buka(300);
        Next();
        Assert.Equal(1, PlayerPrefs.GetInt("PlayerIndex", -1));
        Next();
        Assert.False(Program.play.interactable);
        Assert.True(Program.buy.interactable);
        Assert.Equal(1, PlayerPrefs.GetInt("PlayerIndex", -1));
        // Index 3 costs 500, more than the 300 coins, so Buy turns off and the next buy press is
        // refused without spending.
        Next();
        Assert.False(Program.buy.interactable);
        Program.Perintah("buy");
        Assert.Equal(300, PlayerPrefs.GetInt("Uang", -1));
        Next();
        // Three more presses go 4, 5 and then wrap to 0 over the six bikes.
        Next();
        Next();
        Assert.Equal(0, PlayerDemo.playerIndex);
        Assert.True(Program.play.interactable);
    }

    [Fact]
    public void BeliMotor() {
        Buka(300);
        Next();
        Next();
        // Bike 2 costs 250, so 300 leaves 50 coins.
        Program.Perintah("buy");
        Assert.Equal("buka", PlayerPrefs.GetString("2", ""));
        Assert.Equal(50, PlayerPrefs.GetInt("Uang", -1));
        Assert.Equal("50", Program.JumlahUang.text);
        Assert.Equal(2, PlayerPrefs.GetInt("PlayerIndex", -1));
    }

    [Fact]
    public void PlayDanBack() {
        Buka(0);
        Program.Perintah("play Race");
        Assert.Equal("Race", Engine.loadedScene);
        Buka(0);
        Program.Perintah("back");
        Assert.Equal("Main Menu", Engine.loadedScene);
    }
}
