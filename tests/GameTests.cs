/*
 * Drives the game's scenes through the Play helper and checks what each one does: platform
 * generation and restacking in Main, bounces off each platform kind, moving and sinking platforms,
 * scoring and cleanup below the camera, the saw blade and spike, saved progress, and the Menu,
 * Quit and Loading scenes. Each test loads a scene with Play.Load, sets positions, fields or saved
 * values, advances with Play.Frames, then asserts on objects found by name, on fields, and on
 * lines printed to Play.Output. Static fields such as Score.point and Score.Live and the saved
 * PlayerPrefs outlive a scene load, so tests that depend on them set them first.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class GameTests
{
    /// <summary>
    /// Matches names by prefix. The first test compares neighbours in the returned array by height,
    /// so it relies on the order FindObjectsOfType gives.
    /// </summary>
    static Transform[] Named(string prefix)
    {
        return UnityEngine.Object.FindObjectsOfType<Transform>().Where(t => t.gameObject.name.StartsWith(prefix)).ToArray();
    }

    [Fact]
    public void MainBuildsOnePatternOfPlatformsAndStacksAnotherWhenRegeneratedRunsOut()
    {
        Play.Load("Main");
        Transform[] platforms = Named("PlatformCase");
        // World x of the screen's right edge; the range check below treats the view as centred on
        // x 0, so -edge stands for the left edge.
        float edge = Camera.main.ScreenToWorldPoint(new Vector3(Camera.main.pixelWidth, 0, 0)).x;
        Assert.Equal(100, platforms.Length);
        // "PlatformCase" is 12 characters, so the first 13 add the pattern's next character; a
        // single distinct prefix means all 100 came from one pattern.
        Assert.Single(platforms.Select(p => p.gameObject.name.Substring(0, 13)).Distinct());
        Assert.All(platforms, p => Assert.InRange(p.position.x, -edge, edge));
        // Starts at 1 so each platform is compared with the one before it; heights must strictly
        // rise.
        for (int i = 1; i < platforms.Length; i++)
        {
            Assert.True(platforms[i].position.y > platforms[i - 1].position.y);
        }
        Assert.Equal(10, Named("TebingKiri").Length);
        Assert.Equal(10, Named("TebingKanan").Length);

        LevelGenerator level = Play.Find<LevelGenerator>("LevelGenerator");
        // Reset so the count after one frame is that frame's alone: 85, plus a second batch that
        // brings the total to 200.
        level.Regenerated = 0;
        Play.Frames(1);
        Assert.Equal(85, level.Regenerated);
        Transform[] stacked = Named("PlatformCase");
        Assert.Equal(200, stacked.Length);
        // Index 100 is the first platform of the new batch, and 99 was the highest of the old one,
        // so the new batch starts above it.
        Assert.True(stacked[100].position.y > platforms[99].position.y);
    }

    [Fact]
    public void AFallingPlayerBouncesWithEachPlatformsForceAndARisingOneKeepsItsVelocity()
    {
        Play.Load("Main");
        LevelGenerator level = Play.Find<LevelGenerator>("LevelGenerator");
        // Four below the camera, with the ground two further down so it stands apart from the row
        // of platforms.
        float y = Play.Camera.y - 4;
        GameObject ground = GameObject.Find("Ground");
        ground.transform.position = new Vector3(0, y - 2, 0);
        // Each platform is paired with the upward velocity a falling bird should get from it.
        var platforms = new (GameObject platform, float force)[]
        {
            (ground, 7),
            (Play.Spawn(level.PlatformCase0[0], "Case0", -2.4f, y), 7),
            (Play.Spawn(level.PlatformCase1[0], "Case1", -0.8f, y), 10),
            (Play.Spawn(level.PlatformCase2[0], "Case2", 0.8f, y), 7.5f),
            (Play.Spawn(level.PlatformCase3[0], "Case3", 2.4f, y), 9),
        };
        Play.Frames(1);

        foreach (var (platform, force) in platforms)
        {
            // A bird falling at -1 onto the top comes away with exactly the platform's force.
            Assert.Equal(force, Play.Touch(platform, -1));
            // Rising at 3 from below gives no bounce; the velocity stays under 3 instead of
            // becoming the force.
            Assert.True(Play.Touch(platform, 3) < 3);
        }
        // One "Jump" line per bounce, so five in all.
        Assert.Equal(platforms.Length, Play.Output.Split('\n').Count(line => line.Trim() == "JumpSound plays Jump"));

        // With the bird's tag cleared, the platforms stop bouncing it and it keeps falling. The
        // ground is skipped here.
        GameObject.Find("Bird").tag = "Untagged";
        foreach (var (platform, force) in platforms.Skip(1))
        {
            Assert.True(Play.Touch(platform, -1) < 0);
        }

        Play.Load("Loading");
        // The Loading scene's own platform bounces with 5.
        Assert.Equal(5, Play.Touch(GameObject.Find("Platform"), -1));
    }

    [Fact]
    public void MovingPlatformsDriftSinkAndTurnBackAroundTheCamera()
    {
        Play.Load("Main");
        // Parks the bird at x -100 so it falls without touching the platforms spawned here.
        Play.Park();
        LevelGenerator level = Play.Find<LevelGenerator>("LevelGenerator");
        Vector3 camera = Play.Camera;

        GameObject red = Play.Spawn(level.PlatformCase1[0], "Red", camera.x + 5.9f, camera.y + 2.5f);
        GameObject green = Play.Spawn(level.PlatformCase1[1], "Green", camera.x - 5.9f, camera.y + 1.5f);
        // Red, 2.5 above the camera, stays put for five frames, while Green, only 1.5 above,
        // drifts left past its start.
        Play.Frames(5);
        Assert.Equal(camera.x + 5.9f, red.transform.position.x);
        Assert.True(green.transform.position.x < camera.x - 5.9f);
        Assert.NotNull(GameObject.Find("Green"));
        // Lowered to 1.5, Red starts drifting right too.
        red.transform.position = new Vector3(camera.x + 5.9f, camera.y + 1.5f, 0);
        Play.Frames(1);
        Assert.True(red.transform.position.x > camera.x + 5.9f);
        Assert.NotNull(GameObject.Find("Red"));
        // Ten more frames and both platforms, gone off their sides, are removed.
        Play.Frames(10);
        Assert.Null(GameObject.Find("Red"));
        Assert.Null(GameObject.Find("Green"));

        GameObject sine = Play.Spawn(level.PlatformCase2[1], "Sine", camera.x, camera.y + 2.5f);
        GameObject left = Play.Spawn(level.PlatformCase2[0], "Left", camera.x - 4.5f, camera.y - 3);
        GameObject right = Play.Spawn(level.PlatformCase2[0], "Right", camera.x + 4.5f, camera.y - 3);
        GameObject sinking = Play.Spawn(level.PlatformCase2[2], "Sinking", camera.x + 2, camera.y - 3);
        // After 60 frames the sine platform is about 1 from the centre, the platforms at ±4.5 have
        // moved inward, and the sinking one has not moved.
        Play.Frames(60);
        Assert.InRange(Math.Abs(sine.transform.position.x - camera.x), 0.9f, 1.1f);
        Assert.True(left.transform.position.x > camera.x - 4.5f);
        Assert.True(right.transform.position.x < camera.x + 4.5f);
        Assert.Equal(camera.y - 3, sinking.transform.position.y);

        Play.Touch(sinking, -1);
        // Touch leaves the bird on the platform, so it is parked again and the sinking is measured
        // on its own.
        Play.Park();
        Play.Frames(30);
        // Once touched, the platform sinks more than 0.4 in 30 frames.
        Assert.True(sinking.transform.position.y < camera.y - 3.4f);
    }

    [Fact]
    public void PlatformsFarBelowTheCameraScoreAndGoWhileTheCameraOnlyRises()
    {
        Play.Load("Main");
        Play.Park();
        LevelGenerator level = Play.Find<LevelGenerator>("LevelGenerator");
        Score score = Play.Find<Score>("ScoreManager");
        Vector3 camera = Play.Camera;
        // The height below which platforms are removed; Low1 and Low2 sit 0.1 under it and Near
        // 0.1 over it.
        float below = camera.y - GameObject.Find("Main Camera").GetComponent<CameraFollow>().PointUP;

        Play.Spawn(level.PlatformCase1[0], "Low1", 0, below - 0.1f);
        Play.Spawn(level.PlatformCase2[0], "Low2", 0, below - 0.1f);
        Play.Spawn(level.PlatformCase1[0], "Near", 0, below + 0.1f);
        Play.Frames(1);
        // One point per removed platform gives 2, while the printed text also shows 1 along the
        // way.
        Assert.Equal(2, score.score);
        Assert.Contains("ScoreText: Score : 1", Play.Output);
        Assert.Equal(83, level.Regenerated);
        Assert.Null(GameObject.Find("Low1"));
        Assert.Null(GameObject.Find("Low2"));
        Assert.NotNull(GameObject.Find("Near"));

        Transform bird = GameObject.Find("Bird").transform;
        // The camera follows the bird up to 10 above but does not come back down when the bird
        // drops to 5.
        bird.position = new Vector3(-100, camera.y + 10, 0);
        Play.Frames(1);
        Assert.Equal(camera.y + 10, Play.Camera.y);
        bird.position = new Vector3(-100, camera.y + 5, 0);
        Play.Frames(1);
        Assert.Equal(camera.y + 10, Play.Camera.y);
    }

    [Fact]
    public void ASawBladeWaitsForTheCameraTurnsAtTheSidesAndGoesFarBelow()
    {
        Play.Load("Main");
        Play.Park();
        Vector3 camera = Play.Camera;
        GameObject blade = Play.Spawn(Play.Find<LevelGenerator>("LevelGenerator").Enemy[0], "Blade", 0, camera.y + 7.5f);
        // At 7.5 above the camera the blade stays still; at 6.5 it starts moving sideways.
        Play.Frames(10);
        Assert.Equal(0, blade.transform.position.x);

        float y = camera.y + 6.5f;
        blade.transform.position = new Vector3(0, y, 0);
        Play.Frames(2);
        Assert.NotEqual(0, blade.transform.position.x);

        // At x 2.5 on either side the blade turns: for side 1 the next frame's x is lower, so the
        // sign of the change is -1.
        foreach (int side in new[] { 1, -1, 1 })
        {
            blade.transform.position = new Vector3(side * 2.5f, y, 0);
            Play.Frames(1);
            float x = blade.transform.position.x;
            Play.Frames(1);
            Assert.Equal(-side, Math.Sign(blade.transform.position.x - x));
        }

        // At 7.5 below the camera the blade is removed.
        blade.transform.position = new Vector3(0, camera.y - 7.5f, 0);
        Play.Frames(1);
        Assert.Null(GameObject.Find("Blade"));
    }

    [Fact]
    public void ABirdFallingOnASpikeDiesAndTheRunIsSaved()
    {
        // Starts from a single bird in the saved progress, so this death leaves 0.
        PlayerPrefs.DeleteAll();
        PlayerPrefs.SetInt("LiveKey", 1);
        Play.Load("Main");
        Score score = Play.Find<Score>("ScoreManager");
        score.score = 3;
        Score.point = 12;
        GameObject.Find("Bird").transform.localScale = new Vector3(-1, 1, 1);
        GameObject spike = Play.Spawn(Play.Find<LevelGenerator>("LevelGenerator").Enemy[1], "Spike", -2, Play.Camera.y - 3);
        Play.Frames(1);

        Play.Touch(spike, -1);
        Assert.Null(GameObject.Find("Bird"));
        // The death copy keeps the bird's facing of -1.
        Assert.Equal(-1, GameObject.Find("BirdDie(Clone)").transform.localScale.x);
        Assert.Contains("Suara plays BirdDieSFX", Play.Output);
        // The run's 3 is saved as the high score and the 12 points are saved too.
        Assert.Equal(0, PlayerPrefs.GetInt("LiveKey", -1));
        Assert.Equal(3, PlayerPrefs.GetInt("HighScoreKey", 0));
        Assert.Equal(12, PlayerPrefs.GetInt("PointKey", 0));
        Assert.Contains("Live_Panel: BIRD : 0", Play.Output);
        // The high score panel shows up between 230 and 250 frames after the death.
        Play.Frames(230);
        Assert.DoesNotContain("HIGH SCORE : 3", Play.Output);
        Play.Frames(20);
        Assert.Contains("Highscore_Panel: HIGH SCORE : 3", Play.Output);

        // Checking the high score again does not change the 0 lives.
        score.CheckHighScore();
        Assert.Equal(0, Score.Live);
    }

    [Fact]
    public void APointMethodRaisesThePointsAndShowsThem()
    {
        Play.Load("Main");
        int before = Score.point;
        Play.Find<Score>("ScoreManager").pointaddMeat();
        // One call adds 7 points and prints the new total.
        Assert.Equal(before + 7, Score.point);
        Assert.Contains("PointText: Point : " + (before + 7), Play.Output);
    }

    [Fact]
    public void MainStartsFromTheSavedProgress()
    {
        PlayerPrefs.DeleteAll();
        Play.Load("Main");
        // With no saved progress the game starts with 0 points, a high score of 0 and 7 birds.
        Assert.Equal((0, 0, 7), (Score.point, Play.Find<Score>("ScoreManager").HighScore, Score.Live));

        PlayerPrefs.SetInt("PointKey", 5);
        PlayerPrefs.SetInt("HighScoreKey", 9);
        PlayerPrefs.SetInt("LiveKey", 3);
        Play.Load("Main");
        Assert.Equal((5, 9, 3), (Score.point, Play.Find<Score>("ScoreManager").HighScore, Score.Live));
    }

    [Fact]
    public void TheMenuTradesPointsForBirdsAndAnAdForFour()
    {
        // Set before loading, because the Menu prints them when it starts.
        Score.point = 20;
        Score.Live = 7;
        Play.Load("Menu");
        Assert.Contains("txtbird: Bird  7", Play.Output);
        Assert.Contains("txtpoint: Total Point  20", Play.Output);

        // One bird costs 7 points: 20 points and 7 birds become 13 and 8, and both are saved.
        Play.Tap("AmbilPoint");
        Assert.Equal((13, 8), (Score.point, Score.Live));
        Assert.Equal((13, 8), (PlayerPrefs.GetInt("PointKey", 0), PlayerPrefs.GetInt("LiveKey", 0)));
        Score.point = 6;
        // With only 6 points the trade does nothing.
        Play.Tap("AmbilPoint");
        Assert.Equal((6, 8), (Score.point, Score.Live));

        Button ad = Play.Find<Button>("TontonIklan");
        Assert.True(ad.interactable);
        // The ad gives four birds, 8 to 12, saves them and disables its button.
        Play.Tap("TontonIklan");
        Assert.Equal(12, Score.Live);
        Assert.Equal(12, PlayerPrefs.GetInt("LiveKey", 0));
        Assert.False(ad.interactable);

        // ToMain loads Main on the next frame.
        Play.Tap("ToMain");
        Play.Frames(1);
        Assert.NotNull(GameObject.Find("LevelGenerator"));

        // A Menu loaded again still gives four birds for one ad.
        Play.Load("Menu");
        Play.Tap("TontonIklan");
        Assert.Equal(16, Score.Live);
    }

    [Fact]
    public void QuitDestroysTheInterstitialAndQuitsOrGoesBackToMain()
    {
        Play.Load("Quit");
        Play.Tap("YesQuit");
        // After YesQuit the engine stops stepping, and the interstitial is destroyed before the
        // quit.
        Assert.False(SceneManager.Step());
        Assert.EndsWith("interstitial destroyed" + Environment.NewLine + "quit" + Environment.NewLine, Play.Output);

        Play.Load("Quit");
        // CancelQuit goes back to Main on the next frame.
        Play.Tap("CancelQuit");
        Play.Frames(1);
        Assert.NotNull(GameObject.Find("LevelGenerator"));
    }

    [Fact]
    public void LoadingLoadsMainAfterFiveSeconds()
    {
        Play.Load("Loading");
        // Counting Load's two frames, Main has not loaded by frame 296 and has by frame 308.
        Play.Frames(294);
        Assert.DoesNotContain("scene Main", Play.Output);
        Play.Frames(12);
        Assert.Contains("scene Main", Play.Output);
    }
}
