/*
 * Plays the game through Host.Do and direct SendMessage calls, then checks the status line,
 * component and static state, and the console text captured in output. The constructor empties
 * PlayerPrefs and the paid set, resets Application, sends Console to output, then builds and
 * starts the scene, so each test begins with no saved data, nothing paid and a fresh scene. Only
 * GameStartShowsTheSavedModel builds again, after saving a model.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using AlneZo;
using UnityEngine;
using Xunit;
using static PhoenixDatabaseKey.DatabaseKey;

// Each test plays the example's scene, started afresh, and reads what it printed.
public class GameTests
{
    readonly StringWriter output = new();
    string Out => output.ToString();

    public GameTests()
    {
        PlayerPrefs.DeleteAll();
        Store.Paid.Clear();
        Application.platform = RuntimePlatform.Android;
        Application.targetFrameRate = 0;
        Console.SetOut(output);
        Host.Build();
        Engine.StartScene();
    }

    /// <summary>
    /// Uses exact Vector3 field equality, so even a tiny leftover fall fails it.
    /// </summary>
    static void AssertAtStart()
    {
        Assert.Equal(PlayerController.PlayerStartPos, Host.Player.transform.position);
        Assert.Equal(CameraController.CamStartPos, Camera.main.transform.position);
    }

    [Theory]
    [InlineData("Robot", 1)]
    [InlineData("", 0)]
    [InlineData("Nobody", 0)]
    public void GameStartShowsTheSavedModel(string saved, int index)
    {
        // Saved before rebuilding so the new scene starts with it; an empty or unknown name is
        // expected to fall back to index 0, the Runner.
        DatabaseScript.SetData(KActivePlayer, saved, true);
        Host.Build();
        Engine.StartScene();
        Assert.Equal((GameState.Prepare, 60), (GameManager.Instance.GameState, Application.targetFrameRate));
        // Exactly one model is expected active; index 1 gives false, true.
        Assert.Equal(new[] { index == 0, index == 1 }, GameManager.Instance.Character3D.Select(m => m.activeSelf));
    }

    [Fact]
    public void RestartAfterACrashStartsAFreshRun()
    {
        Host.Do("Restart");
        Host.Do("coin");
        Host.Do("step 20");
        Host.Do("hit");
        // After a coin, 20 frames and a crash, a second Restart must bring back score 0, the start
        // height and speed, 3 obstacles and the playing panels.
        Assert.Equal("[Playing score 0 y 0.00 v 0.00 obstacles 3 panels Playing,PauseBtn]", Host.Do("Restart"));
        AssertAtStart();
        Assert.True(Host.Lowest("Spawn").transform.position.y > 0);
    }

    [Fact]
    public void TapJumpsOnlyWhilePlaying()
    {
        var body = Host.Player.GetComponent<Rigidbody>();
        Host.Do("tap");
        // Before Restart, a tap must leave the body frozen, with no speed and no tap sound.
        Assert.Equal((0f, RigidbodyConstraints.FreezeAll), (body.velocity.y, body.constraints));
        Assert.DoesNotContain("sound tap", Out);
        Host.Do("Restart");
        // Moved off to x 1; the tap is expected to put x back to 0.
        Host.Player.transform.position = new Vector3(1, 0, 0);
        Host.Do("tap");
        Assert.Equal((0f, PlayerController.Instance.jumpForce), (Host.Player.transform.position.x, body.velocity.y));
        Assert.Contains("sound tap", Out);
        foreach (int steps in new[] { 0, 2, 2 })
        {
            Input.tap = true;
            Engine.Step(steps);
        }
        // Five pieces mean four tap sounds: one from the Do above and one per loop tap, including
        // the Step(0) one, whose frame has no fixed step.
        Assert.Equal(5, Out.Split("sound tap").Length);
    }

    [Fact]
    public void CoinScoresAndMakesTheNextObstacle()
    {
        Host.Do("Restart");
        GameObject point = Host.Lowest("CoinPoint"), coin = point.transform.GetChild(0).gameObject;
        float top = ObstacleManager.yPosition, coinY = coin.transform.position.y;
        Host.Player.SendMessage("OnTriggerEnter", point.GetComponent<Collider>());
        Assert.False(PlayerController.Instance.HoldCollider.GetComponent<BoxCollider>().enabled);
        Engine.Step();
        // One frame later the coin is expected 10 units per second lower: 0.2 with deltaTime 0.02,
        // to 4 places.
        Assert.Equal(coinY - 10 * Time.deltaTime, coin.transform.position.y, 4);
        Host.Player.SendMessage("OnTriggerEnter", coin.GetComponent<Collider>());
        Assert.Equal(1, ScoreManager.Instance.Score);
        Assert.DoesNotContain(point, GameObject.FindGameObjectsWithTag("CoinPoint"));
        // The new obstacle sits one Gap above the old top, e.g. 15 and 5 give 20.
        Assert.Equal(top + ObstacleManager.Instance.Gap, GameObject.FindGameObjectsWithTag("Spawn").Max(o => o.transform.position.y));
    }

    [Fact]
    public void CrashShowsGameOverAfterATenthOfASecond()
    {
        Host.Do("Restart");
        // Sent straight to the player rather than by Do("hit"), which runs six frames at once, so
        // frames can be counted: 4 frames (0.08 s) give GameOver with the panel still hidden, and
        // 2 more (0.12 s) show it.
        Host.Player.SendMessage("OnCollisionEnter", new Collision { gameObject = Host.Lowest("Spawn") });
        Assert.Contains("sound gameover", Out);
        Assert.Matches(@"^\[GameOver.*obstacles 0 panels Playing,PauseBtn\]", Host.Do("step 4"));
        Assert.EndsWith("PauseBtn,GameOver]", Host.Do("step 2"));
    }

    [Fact]
    public void PauseResumeAndRevive()
    {
        Host.Do("Restart");
        Assert.Matches(@"^\[Paused.*panels Playing,Pause\]", Host.Do("PauseScript.Pause"));
        Assert.True(SoundManager.Instance.MusicSource.volume < 1);
        Assert.Matches(@"^\[Playing.*panels Playing,PauseBtn\]", Host.Do("Resume"));
        Assert.Equal(1, SoundManager.Instance.MusicSource.volume);
        // Revive is expected to hide every panel and turn the music down again.
        Assert.Matches(@"^\[Revive.*panels \]", Host.Do("GameManager.Revive"));
        Assert.True(SoundManager.Instance.MusicSource.volume < 1);
    }

    [Fact]
    public void HomeGoesBackToTheStart()
    {
        Host.Do("Restart");
        Host.Do("step 10");
        Assert.Matches(@"^\[Prepare.*obstacles 0 panels Home\]", Host.Do("Home"));
        Assert.Equal(0, ObstacleManager.yPosition);
        AssertAtStart();
    }

    [Fact]
    public void SettingsGoBackToTheScreenThatOpenedThem()
    {
        // Back must reshow exactly the screen that opened the settings, Home here and Pause below.
        Assert.EndsWith("panels Setting]", Host.Do("Setting Home"));
        Assert.EndsWith("panels Home]", Host.Do("SettingScript.Back"));
        Host.Do("Restart");
        Host.Do("PauseScript.Pause");
        Assert.EndsWith("panels Playing,Setting]", Host.Do("Setting Pause"));
        Assert.EndsWith("panels Playing,Pause]", Host.Do("SettingScript.Back"));
    }

    [Fact]
    public void GameStateChangedIsRaisedOnlyOnARealChange()
    {
        var seen = new List<(GameState, GameState)>();
        Action<GameState, GameState> log = (now, old) => seen.Add((now, old));
        GameManager.GameStateChanged += log;
        Host.Do("Restart");
        // Resume while already Playing must raise nothing; the handler is removed before
        // asserting, as the event is static.
        Host.Do("Resume");
        GameManager.GameStateChanged -= log;
        Assert.Equal(new[] { (GameState.Playing, GameState.Prepare) }, seen);
    }

    [Theory]
    [InlineData(RuntimePlatform.Android)]
    [InlineData(RuntimePlatform.WindowsEditor)]
    public void FacebookOpensThePageLink(RuntimePlatform platform)
    {
        Application.platform = platform;
        Host.Do("Facebook");
        Assert.Contains($"open {PlayerManagment.FacebookPageLink}", Out);
    }

    [Theory]
    [InlineData("FaLsE", "AdblockAlreadyActivate")]
    [InlineData("", "AdblockActivate")]
    public void RemoveAdsFollowsTheStoredFlag(string stored, string popUp)
    {
        // "FaLsE" is expected to count as false, giving the already-active pop-up; an empty value
        // gives the activate one.
        DatabaseScript.SetData(KIsAdsShow, stored, true);
        Host.Do("ActivateAdblock");
        Assert.Contains($"pop-up {popUp} False", Out);
    }

    [Fact]
    public void UnlockAllAndRestoreGrantOnlyWhatWasPaid()
    {
        Host.Do("UnlockAll");
        Host.Do("RestorePurchase");
        Assert.Equal("", DatabaseScript.GetData(KIsUnlockAllObject));
        Store.Paid.Add("UnlockAll");
        Host.Do("UnlockAll");
        // The first paid buy must not report an earlier unlock; the second must.
        Assert.DoesNotContain("UnlockAlready", Out);
        Host.Do("UnlockAll");
        Assert.Contains("pop-up UnlockAlready", Out);
        PlayerPrefs.DeleteAll();
        // With prefs wiped, restore alone must bring the flag back.
        Host.Do("RestorePurchase");
        Assert.NotEqual("", DatabaseScript.GetData(KIsUnlockAllObject));
    }

    [Fact]
    public void ShareStartsTheIntentWithTheMessage()
    {
        Host.Do("TapToShare");
        // The stub Java bridge prints each call, so the share extra and startActivity are matched
        // as text.
        Assert.Contains($"EXTRA_TEXT, {PlayerManagment.shareMsgAndroid})", Out);
        Assert.Contains("startActivity(android.content.Intent)", Out);
    }

    [Theory]
    [InlineData("MoreGames", "MoreGamesShow False")]
    [InlineData("RateUs", "RatingButton False")]
    [InlineData("Unlock", "CharacterUnlock True")]
    public void ButtonsAskForTheirPopUps(string button, string popUp)
    {
        Host.Do(button);
        Assert.Contains($"pop-up {popUp}", Out);
    }

    [Fact]
    public void SetLeaderBoardSetsEasy()
    {
        Host.Do("SetLeaderBoard Easy");
        Assert.Equal("Easy", PlayerManagment.LeaderboardName);
    }

    [Fact]
    public void InstallTimeCheck()
    {
        // A fresh install is expected to answer false and store 604800 as the skip time; an
        // install 8 days back answers true, and a value that is not a tick count throws
        // FormatException.
        Assert.False(CommonScript.Instance.IsPhoenixPopLoadSec());
        Assert.Equal("604800", DatabaseScript.GetData(KInterSkipLoadSec));
        DatabaseScript.SetData(KAppInstalledTime, DateTime.Now.AddDays(-8).Ticks.ToString(), true);
        Assert.True(CommonScript.Instance.IsPhoenixPopLoadSec());
        DatabaseScript.SetData(KAppInstalledTime, "soon", true);
        Assert.Throws<FormatException>(() => CommonScript.Instance.IsPhoenixPopLoadSec());
    }
}
