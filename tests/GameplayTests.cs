/*
 * Drives the first level through the host's text commands and checks play as the player sees it:
 * the queue of item buttons, dropped and thrown items, enemies, Jammu's walking, drinking and
 * speed, collisions, lives, sounds and the swaying sign. Drop and Run from HostTest stand in for
 * the mouse and the clock. The test reads the game's state back from scene objects, from component
 * fields and from the printed log.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class GameplayTests : HostTest
{
	/// <summary>
	/// Every test begins inside the level: the menu gets a tenth of a second to come up, Play is
	/// clicked, and the level gets another tenth of a second to load.
	/// </summary>
	public GameplayTests()
	{
		Run("wait 0.1", "click Play", "wait 0.1");
	}

	[Fact]
	public void HudShiftsTheQueueTurnsTheClockAndCountsTheScore()
	{
		// A cat, so that no drawn mörkö takes a life and reloads the level within the five seconds.
		Gui.buttonSprites[0].spriteId = 10;
		// The queue is copied before the drop so that the test can check afterwards that each
		// button moved up one place.
		tk2dSprite[] queue = Gui.buttonSprites.ToArray();
		Vector3 hand = Gui.minutePointer.transform.position;
		float score = GameManager.Instance.PlayerScore;
		Run("press", "release", "wait 5");
		Assert.Same(queue[1], Gui.buttonSprites[0]);
		Assert.Same(queue[2], Gui.buttonSprites[1]);
		// The used button's sprite is destroyed, and Unity's == reports a destroyed object as
		// null, which Assert.Null would not do.
		Assert.True(queue[0] == null);
		Assert.Equal(3, Engine.Objects.Count(g => g.name == "Item(Clone)"));
		Assert.NotEqual(hand, Gui.minutePointer.transform.position);
		// Five seconds of play must add between 40 and 50 points, and the score text must show the
		// same number once it has been committed.
		Assert.InRange(GameManager.Instance.PlayerScore - score, 40, 50);
		Assert.Equal(GameManager.Instance.PlayerScore.ToString(), Gui.score.shownText);
	}

	[Fact]
	public void ItemsAreDroppedThrownAndMadeWhatTheyAre()
	{
		Run("mouse 4 -10");
		// The holder follows the mouse at height 2.5, and a dropped item lands lower, at 1.75.
		Assert.Equal(new Vector3(4, 2.5f, -10), Find("Holder").transform.position);
		GameObject bear = Drop(8, 4, -10);
		Assert.Equal(new Vector3(4, 1.75f, -10), bear.transform.position);
		Assert.Equal(8, bear.GetComponent<tk2dSprite>().spriteId);
		Assert.Equal("Bear", bear.tag);
		Assert.NotNull(bear.GetComponent<NavMeshAgent>());
		Assert.Equal(2, bear.GetComponent<Enemy>().speed);
		// Sprite 11 makes a faster enemy than the bear: speed 4 against 2.
		Assert.Equal(4, Drop(11, 8, -16).GetComponent<Enemy>().speed);
		Assert.Equal("Police", Drop(7, 12, -16).tag);
		Assert.Equal("Rauta", Drop(9, 8, 16).tag);
		Assert.Equal("Box", Drop(3, 12, 16).tag);
		Assert.Equal("BeerBotle", Drop(6, -8, 16).tag);
		Assert.Equal(1, Jammu.BeerCount);
		Gui.buttonSprites[0].spriteId = 0;
		// Dragging from x 16 to x 12 flings the item the opposite way, so its velocity must point
		// toward +x.
		Run("mouse 16 -16", "press", "mouse 12 -16", "release", "wait 0.02");
		Assert.True(Engine.Objects.Last(g => g.name == "prefab(Clone)").rigidbody.velocity.x > 0);
		// Every item type dropped above must have had the holder play its clip.
		foreach (string clip in new[] { "bearRoar", "morkoaani", "beartrap", "box", "bottle", "superball" })
		{
			Assert.Contains("Holder plays " + clip, output.ToString());
		}
	}

	[Fact]
	public void EnemyChasesJamnuAtItsSpeed()
	{
		GameObject bear = Drop(8, 8, -16);
		Vector3 start = bear.transform.position;
		float gap = Vector3.Distance(start, Find("Jamnu").transform.position);
		// A speed-2 enemy covers about 2 units in one second, and the gap to Jamnu must shrink by
		// nearly as much, so it moves toward him.
		Run("wait 1");
		Assert.InRange(Vector3.Distance(start, bear.transform.position), 1.9f, 2.01f);
		Assert.True(Vector3.Distance(bear.transform.position, Find("Jamnu").transform.position) < gap - 1.9f);
	}

	[Fact]
	public void JammuWalksToAlkoOrANearerBottleSobersAndMutters()
	{
		Vector3 alko = Find("ALKO").transform.position;
		Vector3 start = Find("Jamnu").transform.position;
		Run("wait 1");
		// In one second Jamnu gets about one unit closer to ALKO, while his promilles fall into
		// the range 8.8 to 9.
		Assert.InRange(Vector3.Distance(start, alko) - Vector3.Distance(Find("Jamnu").transform.position, alko), 0.95f, 1.01f);
		Assert.InRange(Jammu.promiles, 8.8f, 9f);
		GameObject bottle = Drop(6, -12, 12);
		Vector3 before = Find("Jamnu").transform.position;
		Run("wait 0.5");
		// A bottle nearer than ALKO draws him: after half a second he must be at least 0.4 closer
		// to it.
		Assert.True(Vector3.Distance(Find("Jamnu").transform.position, bottle.transform.position) < Vector3.Distance(before, bottle.transform.position) - 0.4f);
		Run("wait 9");
		Assert.Equal(2, Count("Jamnu plays jammu"));
		// Standing next to ALKO costs him a life and puts him back at (-16, 0, 4), the same point
		// the other tests drop items on when they want to hit him.
		Find("Jamnu").transform.position = alko + new Vector3(-1.5f, 0, 0);
		Run("wait 0.02");
		Assert.Equal(2, GameManager.Instance.Lives);
		Assert.Equal(new Vector3(-16, 0, 4), Find("Jamnu").transform.position);
	}

	[Fact]
	public void JammusSpeedFollowsHisPromilles()
	{
		// Each row sets the promilles, waits one frame and reads the private speed field. The rows
		// step five promilles per unit of speed, and 60 still gives 8, so the speed stops at 8.
		var table = new[] { (5f, 1f), (12f, 2f), (17f, 3f), (22f, 4f), (27f, 5f), (32f, 6f), (37f, 7f), (42f, 8f), (60f, 8f) };
		foreach ((float promilles, float speed) in table)
		{
			Jammu.promiles = promilles;
			Run("wait 0.02");
			Assert.Equal(speed, Field<float>(Jammu, "speed"));
		}
	}

	[Fact]
	public void BottleReachingJammuSobersNoMoreAndGoes()
	{
		// The bottle lands on Jamnu's point, so it reaches him in its first frame and is gone; it
		// adds no beer and leaves his promilles at 24.8 to 25.
		Assert.Null(Drop(6, -16, 4));
		Assert.Equal(0, Jammu.BeerCount);
		Assert.InRange(Jammu.promiles, 24.8f, 25);
	}

	[Fact]
	public void CollisionPairsDecideWhatGoes()
	{
		// A trap and a bear dropped on one point destroy each other, as do a bear and a box, and a
		// police and a box; none of these pairs costs a life.
		GameObject trap = Drop(9, 0, -16);
		GameObject bear = Drop(8, 0, -16);
		Assert.True(trap == null && bear == null);
		bear = Drop(8, 8, -16);
		GameObject box = Drop(3, 8, -16);
		Assert.True(bear == null && box == null);
		GameObject police = Drop(7, 12, 16);
		box = Drop(3, 12, 16);
		Assert.True(police == null && box == null);
		Assert.Equal(3, GameManager.Instance.Lives);
		// A trap on Jamnu's point does cost a life, and it sends him back to that point.
		Drop(9, -16, 4);
		Assert.Equal(2, GameManager.Instance.Lives);
		Assert.Equal(new Vector3(-16, 0, 4), Find("Jamnu").transform.position);
	}

	[Fact]
	public void LastLifeGoneBringsTheMenuBack()
	{
		// With one life left, a fast enemy on Jamnu ends the game: the menu loads and the lives
		// are back at 3.
		GameManager.Instance.Lives = 1;
		Drop(11, -16, 4);
		Run("wait 0.1");
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Assert.Equal(3, GameManager.Instance.Lives);
	}

	[Fact]
	public void FoxAndPolicePlayARandomSoundEveryTenSeconds()
	{
		// Sprite 7 is the police. The police sounds at once, and the fox has been heard twice
		// after ten more seconds.
		Drop(5, 12, 16);
		Drop(7, 16, -16);
		Run("wait 0.1");
		Assert.Equal(1, Count("prefab(Clone) plays police"));
		Run("wait 10");
		Assert.Equal(2, Count("prefab(Clone) plays fox"));
	}

	[Fact]
	public void SignSwaysBetweenItsTurningPoints()
	{
		List<float> angles = new List<float>();
		// Four hundred frames of 0.02 seconds cover eight seconds of swaying. eulerAngles wraps
		// negative angles into the range 0 to 360, so one swing peaks between 30 and 40 degrees
		// and the other between -40 and -30 degrees, which reads as 320 to 330.
		for (int i = 0; i < 400; i++)
		{
			Run("wait 0.02");
			angles.Add(Find("Sign").transform.eulerAngles.z);
		}
		Assert.InRange(angles.Where(a => a < 180).Max(), 30, 40);
		Assert.InRange(angles.Where(a => a > 180).Min(), 320, 330);
	}

	[Fact]
	public void BallFollowsTheMouseAndPassesItsFlingOnToJammu()
	{
		Run("mouse 6 -10");
		// The ball follows the mouse at height 1.7.
		Assert.Equal(new Vector3(6, 1.7f, -10), Find("Ball").transform.position);
		Gui.buttonSprites[0].spriteId = 1;
		// Sprite 1 gives a thrown item. As with the earlier fling, the drag goes toward +x, and
		// Jamnu must end up moving toward -x.
		Run("mouse -12 4", "press", "mouse -10 4", "release", "wait 0.5");
		Assert.True(Find("Jamnu").rigidbody.velocity.x < 0);
	}
}
