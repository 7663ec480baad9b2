using UnityEngine;
using Xunit;

// The stand-in is static: one scene at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>One test a job of the job list, then the rules and branches they rest on, on scenes that the host's own scene builder makes.</summary>
public class JobTests
{
	/// <summary>Loads the scene and plays its first frame, where the Starts run.</summary>
	static void Open(string scene)
	{
		Application.Begin(Host.Levels, Host.Build, scene);
		// Begin only builds the objects, and their Start methods run on this first frame.
		Application.Frame();
	}

	/// <summary>Types the commands into the host; gives the scene loaded after them.</summary>
	static string Run(params string[] commands)
	{
		foreach (var command in commands)
			Host.Command(command);
		// LoadLevel only stores the pending name, and the load happens at the end of that frame,
		// so this is the scene after the last command's frames.
		return Application.loadedLevelName;
	}

	static Vector3 At(string name) => GameObject.Find(name).transform.position;

	[Fact]
	public void ClickOnHomeLoadsLevelSelection()
	{
		Open("Home_Scene");
		// A bare click plays one frame with the mouse down and no object clicked, which is what
		// Input.GetMouseButtonDown reads.
		Assert.Equal("LevelSelection", Run("click"));
	}

	[Fact]
	public void LevelButtonLoadsItsLevel()
	{
		Open("LevelSelection");
		Assert.Equal("Level_3", Run("click Level3"));
	}

	[Fact]
	public void ButtonOfAnotherNameLoadsLevel1()
	{
		Open("LevelSelection");
		GameObject.Find("Level5").name = "LevelX";
		Assert.Equal("Level_1", Run("click LevelX"));
	}

	[Fact]
	public void EscapeStepsBack()
	{
		Open("Level_2");
		Assert.Equal("LevelSelection", Run("key Escape"));
		// Each Escape frame goes one scene back, from a level to LevelSelection and then to
		// Home_Scene; on Home_Scene it sets quit instead.
		Assert.Equal("Home_Scene", Run("key Escape"));
		Assert.False(Application.quit);
		Run("key Escape");
		Assert.True(Application.quit);
	}

	[Fact]
	public void ResultScreenButtons()
	{
		Open("Level_3");
		Assert.Equal("Level_4", Run("click next"));
		Assert.Equal("Level_4", Run("click replay"));
		Assert.Equal("Home_Scene", Run("click home"));
		Open("Level_5");
		Assert.Equal("LevelSelection", Run("click BtnBack"));
	}

	[Fact]
	public void NextAfterLevel7GoesHomeAndReplayBuildsAfresh()
	{
		Open("Level_7");
		Assert.Equal("Home_Scene", Run("click next"));
		Open("Level_2");
		// Dig removes brick_0_5, replay rebuilds the scene from scratch through Load, and the wait
		// plays its first frame, as Open does.
		Assert.Equal("Level_2", Run("click dig", "click replay", "wait 1"));
		Assert.NotNull(GameObject.Find("brick_0_5"));
	}

	[Fact]
	public void GridLaysOutNamedBricks()
	{
		Open("Level_1");
		for (int row = 0; row < 17; row++)
			for (int column = 0; column < 29; column++)
			{
				var info = GameObject.Find("brick_" + row + "_" + column).GetComponent<BrickInfo>();
				// Row 0 is at y 8 and column 14 at x 0: brick_0_4 is at (-10, 8), under the hero
				// at (-10, 9), and brick_16_28 is at (14, -8).
				Assert.Equal(new Vector3(column - 14, 8 - row, 0), info.transform.position);
				Assert.Equal((row, column), (info.brickRowId, info.brickColumnId));
			}
		Assert.Null(GameObject.Find("brick_17_0"));
		Assert.Null(GameObject.Find("brick_0_29"));
	}

	[Fact]
	public void ArrowKeysAndButtonsWalk()
	{
		Open("Level_1");
		var hero = GameObject.Find("Hero");
		hero.rigidbody.velocity = new Vector3(0, -2, 0);
		Run("key RightArrow");
		Assert.Equal(Quaternion.identity, hero.transform.rotation);
		Run("key LeftArrow");
		Assert.Equal(CharDirection.LEFT, CharController.mCharDir);
		Assert.Equal(new Vector3(-5, -2, 0), hero.rigidbody.velocity);
		Assert.Equal(new Quaternion(0, 180, 0, 0), hero.transform.rotation);
		Assert.True(hero.GetComponent<Animator>().GetBool("allowWalk"));
		// On this empty frame Input.GetKeyUp is true for the arrow held in the last frame, since
		// Input.last keeps that key.
		Run("wait 1");
		Assert.False(hero.GetComponent<Animator>().GetBool("allowWalk"));
		// A click sends OnMouseDown and OnMouseUp in one frame: direction and speed change, but
		// allowWalk stays false.
		Run("click BtnRightArrow");
		Assert.Equal(CharDirection.RIGHT, CharController.mCharDir);
		Assert.Equal(new Vector3(5, -2, 0), hero.rigidbody.velocity);
		Assert.Equal(Quaternion.identity, hero.transform.rotation);
		Assert.False(hero.GetComponent<Animator>().GetBool("allowWalk"));
	}

	[Fact]
	public void DigTakesTheBrickBesideTheOneUnderfoot()
	{
		Open("Level_1");
		Run("click dig");
		// The hero stands on brick_0_4 at x -10; facing right, the dig takes brick_0_5 at x -9,
		// not brick_0_3.
		Assert.Null(GameObject.Find("brick_0_5"));
		Assert.NotNull(GameObject.Find("brick_0_3"));
		Assert.False(DestroyBrick.isDestroy);
	}

	[Fact]
	public void DigNeedsTheFlagAndAnEmptyCellAboveAndFollowsTheFacing()
	{
		Open("Level_1");
		Run("wait 1");
		Assert.NotNull(GameObject.Find("brick_0_5"));
		// At y 7 the cell above the hero holds brick_0_4, so the dig leaves brick_2_5 in place.
		Run("move Hero -10 7", "click dig");
		Assert.NotNull(GameObject.Find("brick_2_5"));
		Run("move Hero -10 9", "key LeftArrow", "key Space", "wait 1");
		Assert.Null(GameObject.Find("brick_0_3"));
		Assert.NotNull(GameObject.Find("brick_0_5"));
	}

	[Fact]
	public void KeyShowsTheDoorAndOpensTheLevelsBrick()
	{
		Open("Level_2");
		Assert.Null(GameObject.Find("Door"));
		// The key trigger is at (-4, 9), so the boxes overlap after this move and OnTriggerEnter
		// is sent in its frame.
		Run("move Hero -4 9");
		Assert.NotNull(GameObject.Find("Door"));
		Assert.Null(GameObject.Find("key"));
		Assert.Null(GameObject.Find("brick_15_14"));
	}

	[Fact]
	public void KeyIgnoresAnyoneButTheHero()
	{
		Open("Level_1");
		GameObject.Find("Hero").name = "Stranger";
		Run("move Stranger -4 9");
		Assert.NotNull(GameObject.Find("key"));
		Assert.Null(GameObject.Find("Door"));
		Assert.NotNull(GameObject.Find("brick_10_14"));
	}

	[Fact]
	public void DoorShowsLevelComplete()
	{
		Open("Level_1");
		Run("move Hero -4 9", "move Hero 4 9");
		Assert.Equal(new Vector3(0, 0, -1), At("Level complete scene"));
	}

	[Fact]
	public void WalledInFailsOneSecondLater()
	{
		Open("Level_1");
		// Dig empties brick_0_5 at (-9, 8) and the move puts the hero in that hole; from the
		// move's frame, 49 more frames of 0.02 s reach 0.98 s, and the next reaches 1 s.
		Run("click dig", "move Hero -9 8", "wait 49");
		Assert.Equal(new Vector3(0, -30, -2), At("Level failed scene"));
		Run("wait 1");
		Assert.Equal(new Vector3(0, 0, -2), At("Level failed scene"));
	}

	[Fact]
	public void WalledInAfterTheDoorDoesNotFail()
	{
		Open("Level_1");
		// With the door reached, dig at x 4 empties brick_0_19 at (5, 8), and the hero sits there
		// for 60 frames, more than a second.
		Run("move Hero -4 9", "move Hero 4 9", "click dig", "move Hero 5 8", "wait 60");
		Assert.Null(GameObject.Find("brick_0_19"));
		Assert.Equal(new Vector3(0, -30, -2), At("Level failed scene"));
	}

	[Fact]
	public void LevelArrayCreatorDumpsElevenRowsOfSeventeen()
	{
		Open("Level_1");
		Run("click LevelArrayCreator");
		var rows = LevelArrayCreator.arrayString.Split(",\n", System.StringSplitOptions.RemoveEmptyEntries);
		Assert.Equal(11, rows.Length);
		// Each entry ends with "}, ", so a row split on it gives one piece more than its entries.
		Assert.All(rows, row => Assert.Equal(17, row.Split("}, ").Length - 1));
		Assert.StartsWith("{{-14, 8}, {-13, 8}, ", rows[0]);
	}

	[Fact]
	public void LevelArrayCreatorWritesAMissingBrickAs30()
	{
		Open("Level_1");
		Run("click dig", "click LevelArrayCreator");
		// The sixth entry is x -9 of row 0, where brick_0_5 was.
		Assert.StartsWith("{{-14, 8}, {-13, 8}, {-12, 8}, {-11, 8}, {-10, 8}, {30, 30}, {-8, 8}, ", LevelArrayCreator.arrayString);
	}
}
