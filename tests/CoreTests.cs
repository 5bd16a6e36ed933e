/*
 * Checks the game's core services by starting it afresh for each test through GameTest and reading
 * the captured console. Saved settings and level progress are tested by writing values, calling
 * Restart and reading them back from PlayerPrefs. Scene changes are stepped one engine frame at a
 * time, so they can be checked exactly when the new scene is shown. Buttons are driven by mouse
 * messages, the UI anchors against the fixed view, and the last test feeds Program.Main a script
 * of console lines.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Assets.Sources;
using Assets.Sources.Core;
using Assets.Sources.Core.Sound;
using Assets.Sources.Core.UI;
using Assets.Sources.Core.UI.Transitions;
using Assets.Sources.Data;
using UnityEngine;
using Xunit;

public class CoreTests : GameTest
{
    [Fact]
    public void StartupInitializesAppAndLoadsScene1()
    {
        Assert.Equal(60, Application.targetFrameRate);
        Assert.NotNull(App.Instance.Permanent.GetComponent<Startup>());
        Assert.NotNull(App.Instance.Progress);
        Assert.Contains("scene 1 shown", Output.ToString());
    }

    [Fact]
    public void SoundSwitchesAreSavedAndReadBackAtStart()
    {
        Assert.True(SoundController.Instance.SoundEnabledFx);
        Assert.True(SoundController.Instance.MusicEnabledFx);

        // Only the sound key is written before the restart, so the music switch staying on shows
        // that each switch is read from its own key.
        PlayerPrefs.SetInt(PrefKeys.SoundEnabled, 0);
        Restart();
        Assert.False(SoundController.Instance.SoundEnabledFx);
        Assert.True(SoundController.Instance.MusicEnabledFx);

        // The setter writes through to PlayerPrefs at once, storing 0 for off, with no restart
        // needed.
        SoundController.Instance.MusicEnabledFx = false;
        Assert.Equal(0, PlayerPrefs.GetInt(PrefKeys.MusicEnabled));
    }

    [Fact]
    public void LevelProgressIsSavedAndReadBack()
    {
        // Index 2 of the list is read back as level 3, so GetProgress counts from zero while
        // GetLevelProgress takes level numbers counting from one.
        App.Instance.Progress.GetProgress()[2].SetTime(42);
        App.Instance.Progress.CurrentLevel = 5;
        Restart();
        Assert.Equal(5, App.Instance.Progress.CurrentLevel);
        Assert.Equal(42, App.Instance.Progress.GetLevelProgress(3).time);

        // Reset puts the current level back to 1 but keeps stored level times, as the second read
        // of 42 shows.
        App.Instance.Progress.Reset();
        Restart();
        Assert.Equal(1, App.Instance.Progress.CurrentLevel);
        Assert.Equal(42, App.Instance.Progress.GetLevelProgress(3).time);
    }

    [Fact]
    public void NavigationLoadsAtTheMidpointAndDropsASecondCall()
    {
        Navigation.ToLevelMap();
        // The scene is not shown after 14 frames but is shown on the 15th, which the test name
        // calls the midpoint of the transition.
        Frames(14);
        Assert.DoesNotContain("scene 2 shown", Output.ToString());
        Frames(1);
        Assert.Contains("scene 2 shown", Output.ToString());

        // This call comes while the first transition is still running, and the test expects it to
        // be dropped: the component still present is the first one, removed 30 frames after
        // ToLevelMap, and scene 24 never loads.
        Navigation.ToLevelComplete();
        Frames(14);
        Assert.NotNull(App.Instance.Permanent.GetComponent<Transition>());
        Frames(1);
        Assert.Null(App.Instance.Permanent.GetComponent<Transition>());
        Assert.DoesNotContain("scene 24", Output.ToString());

        Navigation.ResetLevel();
        // ResetLevel uses FailScreenTransition, which shows scene 3 and goes away only on frame
        // 180, against 15 frames for the plain transition.
        Frames(179);
        Assert.NotNull(App.Instance.Permanent.GetComponent<FailScreenTransition>());
        Frames(1);
        Assert.Null(App.Instance.Permanent.GetComponent<Transition>());
        Assert.Contains("scene 3 shown", Output.ToString());
    }

    [Fact]
    public void ButtonsRaiseTheirEventsAndShowTheirState()
    {
        var normal = new GameObject("Normal");
        var pressed = new GameObject("Pressed");
        var button = new GameObject("Play").AddComponent<Button>();
        button.Normal = normal;
        button.Pressed = pressed;
        // Quit has its Collider2D before the Button is added, so only Play should log the missing
        // collider warning.
        new GameObject("Quit").AddComponent<Collider2D>().gameObject.AddComponent<Button>().Normal = normal;
        var events = new List<string>();
        // The handlers record State as each event fires, so the expected "release Pressed" shows
        // the state changes back only after ReleaseEvent.
        button.PressEvent += () => events.Add("press " + button.State);
        button.ReleaseEvent += () => events.Add("release " + button.State);
        button.ClickEvent += () => events.Add("click");
        var animButton = new GameObject("Anim").AddComponent<AnimButton>();
        animButton.Clip = new AnimationClip();
        Frames(1);
        Assert.Contains("Warning: [InteractiveItem] Button Play doesn't have collider!", Output.ToString());
        Assert.DoesNotContain("Button Quit", Output.ToString());
        Assert.True(normal.activeInHierarchy && !pressed.activeInHierarchy);

        button.gameObject.SendMessage("OnMouseDown");
        Assert.True(pressed.activeInHierarchy && !normal.activeInHierarchy);
        button.gameObject.SendMessage("OnMouseUp");
        button.gameObject.SendMessage("OnMouseUpAsButton");
        Assert.Equal(new[] { "press Pressed", "release Pressed", "click" }, events);
        Assert.True(normal.activeInHierarchy && !pressed.activeInHierarchy);

        animButton.gameObject.SendMessage("OnMouseUpAsButton");
        // A click on an AnimButton plays its clip under the name "Button".
        Assert.True(animButton.animation.IsPlaying("Button"));
    }

    [Fact]
    public void AnchorPositionKeepsItsDistanceFromTheViewEdges()
    {
        var anchor = new GameObject().AddComponent<UIAnchorPosition>();
        anchor.transform.position = new Vector3(0, 2);
        anchor.AnchorX = UIAnchorXType.Left;
        anchor.AnchorY = UIAnchorYType.None;
        anchor.X = 1;
        Frames(1);
        // The trace fits a left view edge at -20/3: adding X = 1 gives -17/3, and AnchorY None
        // leaves y at 2.
        Assert.Equal(-17 / 3f, anchor.transform.position.x, 3);
        Assert.Equal(2, anchor.transform.position.y, 3);

        anchor.AnchorX = UIAnchorXType.Right;
        anchor.AnchorY = UIAnchorYType.Top;
        anchor.Y = 1;
        anchor.SetPosition();
        // Right edge 20/3 minus 1 gives 17/3; top edge 5 minus Y = 1 gives 4.
        Assert.Equal(17 / 3f, anchor.transform.position.x, 3);
        Assert.Equal(4, anchor.transform.position.y, 3);
    }

    [Theory]
    [InlineData(UIAnchorScaleType.Horizontal, 20 / 3f, 20 / 3f)]
    [InlineData(UIAnchorScaleType.Vertical, 10, 10)]
    [InlineData(UIAnchorScaleType.Both, 20 / 3f, 10)]
    public void AnchorScaleFitsTheSpriteToTheView(UIAnchorScaleType type, float x, float y)
    {
        var anchor = new GameObject().AddComponent<UIAnchorScale>();
        // A 2 by 1 pixel sprite at 1 pixel per unit is 2 by 1 units; Horizontal scales both axes
        // so the width 2 fills a 40/3 view (20/3), Vertical so the height 1 fills 10, and Both
        // scales each axis on its own.
        anchor.gameObject.AddComponent<SpriteRenderer>().sprite =
            Sprite.Create(new Texture2D(2, 1), new Rect(0, 0, 2, 1), new Vector2(0.5f, 0.5f), 1);
        anchor.Type = type;
        Frames(1);
        Assert.Equal(x, anchor.transform.localScale.x, 3);
        Assert.Equal(y, anchor.transform.localScale.y, 3);
    }

    [Fact]
    public void TheExampleTakesOneCommandALineUntilTheEndOfInput()
    {
        // One line per case: an unknown word, a number that will not parse, a release with no
        // level shown, then a valid play; the end of input ends Main.
        Console.SetIn(new StringReader("jump\nplay one\nrelease\nplay 1\n"));
        Engine.Reset();
        Program.Main();
        Assert.Contains("unknown command: jump", Output.ToString());
        Assert.Contains("bad number: play one", Output.ToString());
        Assert.Contains("no level is shown", Output.ToString());
        Assert.Contains("scene Level1 shown", Output.ToString());
    }
}
