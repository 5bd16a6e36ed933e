/*
 * Plays level 1 through Program.Run text commands after each fresh start: "aim" and "release"
 * shoot, "wait" moves time on and "hit" makes the newest arrow strike a human, rope or mirror. The
 * tests check where humans hang, how aiming turns the archer and sets arrow speed, and how arrows
 * fly and stick. They also follow health and rope cutting, the mirror, and the outcome, shown as
 * scene 24 for a win and scene 25 for a failure. Shoot and NewestArrow keep each shot the same, so
 * the expected numbers can be traced.
 */
using System.Linq;
using Assets.Sources.Data;
using Assets.Sources.Location.Elements.Archer;
using Assets.Sources.Location.Elements.Human;
using Assets.Sources.UI;
using UnityEngine;
using Xunit;
using Location = Assets.Sources.Location.Location;

public class LevelTests : GameTest
{
    public LevelTests()
    {
        // Every test therefore starts inside level 1 with its humans and arrows freshly placed.
        Program.Run("play 1");
    }

    private static GameObject NewestArrow
    {
        // Takes the last object tagged Arrow as the one shot most recently.
        get { return GameObject.FindGameObjectsWithTag("Arrow").Last(); }
    }

    private static void Shoot()
    {
        // The assertions fit a pull measured from (-6, -3): this aim is one unit left and one
        // down, so the arrow leaves up and right at 45 degrees.
        Program.Run("aim -7 -4");
        Program.Run("release");
    }

    [Fact]
    public void PlayingALevelHangsAHumanBelowEachMarker()
    {
        Assert.Contains("scene Level1 shown", Output.ToString());
        Assert.Equal(new[] { -1f, 3f }, Program.Humans.Select(h => h.transform.position.x));
        Assert.All(Program.Humans, h => Assert.Equal(1.3f, h.transform.position.y, 3));
        Assert.Equal(2, GameObject.FindGameObjectsWithTag("Human").Length);
        // SavedHumans starts equal to the two humans placed, and the level gives 10 arrows.
        Assert.Equal(2, Location.Instance.SavedHumans);
        Assert.Equal(10, Location.Instance.TotalArrows);
        Program.Run("wait 1");
        Assert.Equal(1, Location.Instance.CurrentTime);
    }

    [Fact]
    public void EveryHumanPrefabCanBePicked()
    {
        var names = Program.Humans.Select(h => h.gameObject.name).ToList();
        // Eleven plays with two humans each give enough random picks to meet both prefabs, whose
        // names carry the Clone suffix.
        for (var i = 0; i < 10; i++)
        {
            Program.Run("play 1");
            names.AddRange(Program.Humans.Select(h => h.gameObject.name));
        }
        Assert.Equal(new[] { "Farmer(Clone)", "Miller(Clone)" }, names.Distinct().OrderBy(n => n));
    }

    [Fact]
    public void AimingTurnsTheSightAwayFromThePullAndTheDressPartsWithinTheirRange()
    {
        var archer = Program.ArcherObject.GetComponent<Archer>();
        Program.Run("aim -7 -4");
        Assert.Equal(45, archer.Sight.transform.rotation.eulerAngles.z, 3);
        Assert.Equal(45, archer.DressParts[0].transform.rotation.eulerAngles.z, 3);
        var frames = Resources.LoadAll<Sprite>("Sprites/Characters/Robin/Power_guage_anim");
        Assert.Same(frames[16], archer.Sight.PoverLable.GetComponent<SpriteRenderer>().sprite);

        // A pull of (-0.5, -2) points the sight along (0.5, 2), about 76 degrees, while the dress
        // part stays at 45, the end of its range.
        Program.Run("aim -6.5 -5");
        Assert.Equal(76, archer.Sight.transform.rotation.eulerAngles.z, 0);
        Assert.Equal(45, archer.DressParts[0].transform.rotation.eulerAngles.z, 3);

        Program.Run("aim -5 -4");
        // A pull to the right of (-6, -3) mirrors the archer, so the sight reads 45 again in the
        // flipped frame.
        Assert.Equal(-1, archer.transform.localScale.x);
        Assert.Equal(45, archer.Sight.transform.rotation.eulerAngles.z, 3);
    }

    [Fact]
    public void ShootingLeavesAwayFromThePullAtUpTo15AndUsesAnArrow()
    {
        Shoot();
        // Speed is 7.5 per unit of pull opposite to it, so (-1, -1) gives (7.5, 7.5), and one
        // arrow is used.
        Assert.Equal(7.5f, NewestArrow.rigidbody2D.velocity.x, 3);
        Assert.Equal(7.5f, NewestArrow.rigidbody2D.velocity.y, 3);
        Assert.Equal(9, Location.Instance.TotalArrows);

        Program.Run("aim 0 -9");
        Program.Run("release");
        // A pull of (6, -6) is about 8.49 units and would give about 63.6, so the speed is held at
        // 15 along the same direction.
        Assert.Equal(-15 / (float)System.Math.Sqrt(2), NewestArrow.rigidbody2D.velocity.x, 3);
        Assert.Equal(15 / (float)System.Math.Sqrt(2), NewestArrow.rigidbody2D.velocity.y, 3);
        Assert.Equal(8, Location.Instance.TotalArrows);
    }

    [Fact]
    public void TheTutorialPointerStandsInForTheMouse()
    {
        var archer = Program.ArcherObject.GetComponent<Archer>();
        // With the tutorial on, Press and Release at the pointer's position act as the mouse, and
        // one frame lets the sight follow.
        Tutorial.Instance.IsTutorial = true;
        Tutorial.Instance.transform.position = new Vector3(-7, -4);
        Tutorial.Instance.Press();
        Program.Frames(1);
        Assert.Equal(45, archer.Sight.transform.rotation.eulerAngles.z, 3);

        Tutorial.Instance.Release();
        Assert.Equal(9, Location.Instance.TotalArrows);
    }

    [Fact]
    public void AnArrowPointsAlongItsFlightStopsInWoodAndSticksIntoAHuman()
    {
        Shoot();
        var arrow = NewestArrow;
        // Straight down makes the arrow face 270 after a frame; once wood makes it kinematic, a
        // new sideways velocity no longer turns it.
        arrow.rigidbody2D.velocity = new Vector2(0, -3);
        Program.Frames(1);
        Assert.Equal(270, arrow.transform.rotation.eulerAngles.z, 3);
        arrow.SendMessage("OnCollisionEnter2D", new Collision2D(new GameObject { tag = "Wood" }));
        Assert.True(arrow.rigidbody2D.isKinematic);
        arrow.rigidbody2D.velocity = new Vector2(3, 0);
        Program.Frames(1);
        Assert.Equal(270, arrow.transform.rotation.eulerAngles.z, 3);

        Shoot();
        Program.Run("hit human 1");
        // Sticking into a human removes the arrow's Rigidbody2D and parents it to that human.
        Assert.Null(NewestArrow.rigidbody2D);
        Assert.Same(Program.Humans[0].transform, NewestArrow.transform.parent);
    }

    [Fact]
    public void AHumanLosesHealthOverTimeAndFromHitsAndIsSavedByCuttingTheRope()
    {
        var human = Program.Humans[0];
        // The rope has 17 parts: the last hangs the human's RopeJoint, and the first is joined to
        // a kinematic body that holds the rope up.
        Assert.Equal(17, human.Rope.Parts.Length);
        Assert.Same(human.Rope.Parts[16].rigidbody2D, human.RopeJoint.GetComponent<HingeJoint2D>().connectedBody);
        Assert.True(human.Rope.Parts[0].GetComponent<HingeJoint2D>().connectedBody.isKinematic);
        var head = human.GetComponentInChildren<HeadPart>();

        Program.Run("wait 3");
        Assert.Equal(90, human.Health);
        // After 3 s health reads 90 and the label's x scale shows 0.9; the hit then costs 30 and
        // switches the head to its second sprite.
        Assert.Equal(0.9f, human.GetComponentInChildren<HPLabel>().transform.localScale.x, 3);
        Assert.Same(head.sprites[0], head.GetComponent<SpriteRenderer>().sprite);
        Shoot();
        Program.Run("hit human 1");
        Assert.Equal(60, human.Health);
        Assert.Same(head.sprites[1], head.GetComponent<SpriteRenderer>().sprite);

        Shoot();
        Program.Run("hit rope 1");
        Assert.True(human.Rope.IsCut);
        // Cutting disables the joint of part 8, saves the human and drops SavedHumans from 2 to 1;
        // health then stays at 60.
        Assert.False(human.Rope.Parts[8].GetComponent<HingeJoint2D>().enabled);
        Assert.Contains("human 1 saved", Output.ToString());
        Assert.Equal(1, Location.Instance.SavedHumans);
        Program.Run("wait 3");
        Assert.Equal(60, human.Health);
    }

    [Fact]
    public void TheMirrorSendsOneArrowBackTheWayItFaces()
    {
        Shoot();
        Program.Run("hit mirror");
        // The mirror gives an arrow moving at 15 to the left from x = 6; the second hit adds none,
        // leaving the shot arrow plus the mirror's, 2 in all.
        Assert.Equal(-15, NewestArrow.rigidbody2D.velocity.x, 3);
        Assert.Equal(0, NewestArrow.rigidbody2D.velocity.y, 3);
        Assert.Equal(6, NewestArrow.transform.position.x);
        Program.Run("hit mirror");
        Assert.Equal(2, GameObject.FindGameObjectsWithTag("Arrow").Length);
    }

    [Fact]
    public void SavingEveryHumanStoresTheLevelTimeAndCompletesTheLevel()
    {
        Program.Run("wait 2");
        Shoot();
        Program.Run("hit rope 1");
        Shoot();
        Program.Run("hit rope 2");
        Assert.Contains("scene 24 shown", Output.ToString());
        // The 2 s waited are stored as level 1's time and printed when the game starts again.
        Assert.Equal(2, PlayerPrefs.GetInt(PrefKeys.LevelTime(1)));
        Restart();
        Assert.EndsWith("saved time of level 1: 2 s", Output.ToString().Trim());
    }

    [Fact]
    public void ADeathFailsTheLevel()
    {
        // Each hit costs 30 health, as above, and the fourth leaves human 2 dead.
        for (var i = 0; i < 4; i++)
        {
            Shoot();
            Program.Run("hit human 2");
        }
        Assert.Contains("human 2 failed", Output.ToString());
        Assert.Contains("scene 25 shown", Output.ToString());
    }

    [Fact]
    public void TheLastArrowFailsTheLevelUnlessItSavesTheLastHuman()
    {
        for (var i = 0; i < 10; i++)
        {
            Shoot();
        }
        // After the tenth arrow the failure waits 3 s: nothing at 2.9 s, scene 25 at 3.
        Program.Run("wait 2.9");
        Assert.DoesNotContain("scene 25", Output.ToString());
        Program.Run("wait 0.1");
        Assert.Contains("scene 25 shown", Output.ToString());

        // The output is cleared so the scene 25 from the first run cannot count against the
        // second.
        Output.GetStringBuilder().Clear();
        Program.Run("play 1");
        for (var i = 0; i < 9; i++)
        {
            Shoot();
        }
        // Here the tenth arrow saves the last human, so even after the same 3 s wait the level is
        // won, not failed.
        Program.Run("hit rope 1");
        Shoot();
        Program.Run("hit rope 2");
        Program.Run("wait 3");
        Assert.Contains("scene 24 shown", Output.ToString());
        Assert.DoesNotContain("scene 25", Output.ToString());
    }
}
