/*
 * Builds a fresh scene for each test and drives it with the same typed commands as the example
 * host, then checks the rig's pose, the panels, the animator state and the voice. The xUnit
 * constructor runs before every test: it releases the static buttons and makes a new Scene, whose
 * constructor empties the static object list and runs Awake. The first group checks what the
 * player can do; the second checks the rules about status and gaze. Tests run one at a time
 * because that static state spans tests.
 */
using MojingSample.CrossPlatformInput;
using UnityEngine;
using Xunit;

// The tests share GameContext, the buttons and the scene.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class SceneTests
{
	private Scene _scene;

	public SceneTests()
	{
		// The held set outlives each scene, so a button left down by an earlier test would be held
		// from the first frame.
		foreach (string button in new[] { "UP", "DOWN", "LEFT", "RIGHT", "OK" })
		{
			CrossPlatformInputManager.SetButtonUp(button);
		}
		_scene = new Scene(false);
	}

	private void Run(params string[] lines)
	{
		foreach (string line in lines)
		{
			// A line Run rejects would run no frame, so the test would check a state it never
			// made; the line is the failure message.
			Assert.True(_scene.Run(line), line);
		}
	}

	private Vector3 RigPosition
	{
		get { return _scene.Rig.transform.position; }
	}

	/// <summary>
	/// eulerAngles gives 0 to 360, so a small turn past zero reads near 360, never negative.
	/// </summary>
	private static float Yaw(GameObject o)
	{
		return o.transform.rotation.eulerAngles.y;
	}

	private static void AssertNear(Vector3 expected, Vector3 actual)
	{
		Assert.True(Vector3.Distance(expected, actual) < 0.001f, $"({actual.x}, {actual.y}, {actual.z})");
	}

	// Jobs

	[Fact]
	public void LeftOrbitsTheRigAroundTheCharacterAndRightTurnsItBack()
	{
		Vector3 start = RigPosition;
		// LEFT is held for 51 frames, 1.02 s: one from press and Math.Round(1 / 0.02) = 50 from
		// wait 1; release removes the button before its frame.
		Run("press LEFT", "wait 1", "release LEFT");
		Assert.InRange(Yaw(_scene.Rig), 200f, 220f);
		// An orbit keeps the distance to the origin and the height, to three decimals.
		Assert.Equal(Vector3.Distance(start, Vector3.zero), Vector3.Distance(RigPosition, Vector3.zero), 3);
		Assert.Equal(start.y, RigPosition.y, 3);
		Run("press RIGHT", "wait 1", "release RIGHT");
		AssertNear(start, RigPosition);
		Assert.Equal(180f, Yaw(_scene.Rig), 2);
	}

	[Fact]
	public void DownBacksTheRigAwayAndUpBringsItBackWithinTheLimits()
	{
		Vector3 start = RigPosition;
		Run("press UP", "release UP");
		AssertNear(start, RigPosition);
		Run("press DOWN", "wait 5", "release DOWN");
		// The upper bound is the length of (0, 1.18, 3), about 3.224.
		Assert.InRange(Vector3.Distance(RigPosition, Vector3.zero), 3.2f, new Vector3(0, 1.18f, 3f).magnitude);
		Run("press UP", "wait 5", "release UP");
		// The lower bound is the length of (0, 1.18, 0.9), about 1.484.
		Assert.InRange(Vector3.Distance(RigPosition, Vector3.zero), new Vector3(0, 1.18f, 0.9f).magnitude, 1.5f);
		Vector3 gazing = RigPosition;
		// With a zone gazed, DOWN must leave the rig where it stands.
		Run("enter Head", "press DOWN", "wait 0.5");
		AssertNear(gazing, RigPosition);
	}

	[Fact]
	public void OkWithUpAndDownChangesTheHeightWithinItsLimitsButNotWhileAZoneIsGazed()
	{
		Run("press OK", "press UP", "wait 3");
		Assert.InRange(RigPosition.y, 2.98f, 3f);
		Run("release UP", "press DOWN", "wait 3");
		Assert.InRange(RigPosition.y, 0.45f, 0.47f);
		// DOWN is released first, so only UP and OK are held while Help is gazed.
		Run("release DOWN", "release OK", "enter Help", "press UP", "press OK", "wait 0.5");
		Assert.InRange(RigPosition.y, 0.45f, 0.47f);
	}

	[Fact]
	public void GazeAndOkOnABodyZonePlaysItsActionAndVoiceThenFreesTheInput()
	{
		// The rig is moved away first, so the checks below show the action puts it back at one
		// fixed pose.
		Run("press LEFT", "press DOWN", "wait 0.5", "release LEFT", "release DOWN", "enter Head");
		Assert.True(_scene.Hand.activeSelf);
		Assert.Equal(GameContext.GameStatus.GameTouch, GameContext.CurrentStatus);
		Run("press OK", "release OK");
		Assert.Equal("HEAD", _scene.State);
		// 4 is the index of HEAD in Scene's States.
		Assert.Equal(4, _scene.Animator.GetInteger("Action"));
		Assert.Equal("HEAD", _scene.Voice.clip.name);
		AssertNear(new Vector3(0, 1.18f, 0.9f), RigPosition);
		Assert.Equal(180f, Yaw(_scene.Rig), 2);
		Assert.Equal(GameContext.GameStatus.GameAction, GameContext.CurrentStatus);
		// Each state's loop lasts one second, so HEAD's loop ends within these 50 frames and the
		// animator moves to WAIT00.
		Run("wait 1");
		Assert.Equal("WAIT00", _scene.State);
		Assert.Equal(0, _scene.Animator.GetInteger("Action"));
		Assert.Equal(GameContext.GameStatus.GameFree, GameContext.CurrentStatus);
		Run("leave");
		Assert.False(_scene.Hand.activeSelf);
	}

	[Fact]
	public void DanceHidesTheMenuAndPosesTheCharacterAndRigUntilNearItsEnd()
	{
		Run("enter Dance0", "press OK", "release OK");
		Assert.Equal("DANCE0", _scene.State);
		Assert.Equal("DANCE0", _scene.Voice.clip.name);
		Assert.False(_scene.MenuPanel.activeSelf);
		Assert.Equal(330f, Yaw(_scene.Role), 2);
		AssertNear(new Vector3(0, 1.18f, 2.29f), RigPosition);
		// 45 frames, short of one loop.
		Run("wait 0.9");
		Assert.True(_scene.MenuPanel.activeSelf);
	}

	[Fact]
	public void HelpOpensOverTheMenuAndHelpCloseShutsIt()
	{
		Run("enter Help", "press OK", "release OK");
		Assert.True(_scene.HelpPanel.activeSelf);
		Assert.False(_scene.MenuPanel.activeSelf);
		Run("leave", "enter HelpClose", "press OK");
		Assert.False(_scene.HelpPanel.activeSelf);
		Assert.True(_scene.MenuPanel.activeSelf);
	}

	[Fact]
	public void ExitAsksAndNoGoesBackWhileYesQuits()
	{
		Run("enter Exit", "press OK", "release OK");
		Assert.True(_scene.ExitPanel.activeSelf);
		Run("leave", "enter ExitNo", "press OK", "release OK");
		Assert.False(_scene.ExitPanel.activeSelf);
		Assert.True(_scene.MenuPanel.activeSelf);
		Assert.False(_scene.Quit);
		Run("leave", "enter ExitYes", "press OK");
		Assert.True(_scene.Quit);
	}

	[Fact]
	public void AfterTenIdleLoopsARandomIdlePlaysWithItsVoiceAndTheCountStartsOver()
	{
		// 490 frames leave WAIT00 in its tenth one-second loop; the 15 frames after pass its end.
		Run("wait 9.8");
		Assert.Equal("WAIT00", _scene.State);
		Run("wait 0.3");
		Assert.Contains(_scene.State, new[] { "WAIT01", "WAIT02", "WAIT03" });
		Assert.Equal(_scene.State, _scene.Voice.clip.name);
		Run("wait 1");
		Assert.Equal("WAIT00", _scene.State);
		// The count starts again once WAIT00 returns, so no random idle comes in the next 9.7 s.
		Run("wait 9.7");
		Assert.Equal("WAIT00", _scene.State);
		Run("wait 0.3");
		Assert.Contains(_scene.State, new[] { "WAIT01", "WAIT02", "WAIT03" });
	}

	[Fact]
	public void TestBehaviourShowsTheHandOnTheOverlayWhileTheHeadIsGazed()
	{
		// Scene's constructor empties the list, so the first scene's behaviours no longer run.
		_scene = new Scene(true);
		Run("enter Head");
		Assert.True(_scene.Hand.activeSelf);
		Run("leave");
		Assert.False(_scene.Hand.activeSelf);
	}

	// Rules

	[Fact]
	public void DuringAnActionABodyZoneChangesNothingButAMenuEntryTakesOkAgain()
	{
		Run("enter Head", "press OK", "release OK", "leave", "enter Bosom");
		Assert.Equal(GameContext.GameStatus.GameAction, GameContext.CurrentStatus);
		Assert.False(_scene.Hand.activeSelf);
		Run("enter Dance0");
		Assert.Equal(GameContext.GameStatus.GameTouch, GameContext.CurrentStatus);
		Run("press OK");
		Assert.Equal("DANCE0", _scene.State);
	}

	[Fact]
	public void AZoneEnteredWhileAnotherIsCurrentDoesNotTakeTheView()
	{
		Run("enter Bosom", "enter Head", "press OK");
		Assert.Equal("BOSOM", _scene.State);
		Assert.Equal("BOSOM", _scene.Voice.clip.name);
	}

	[Fact]
	public void InGameInitTheCameraControllerIgnoresEveryButton()
	{
		// Set after Awake but before the first frame, where Start runs.
		GameContext.CurrentStatus = GameContext.GameStatus.GameInit;
		Vector3 start = RigPosition;
		Run("press LEFT", "press DOWN", "wait 0.5", "release DOWN", "press OK", "press UP", "wait 0.5");
		AssertNear(start, RigPosition);
		Assert.Equal(180f, Yaw(_scene.Rig), 2);
	}

	[Fact]
	public void OkWithNoZoneGazedDoesNothing()
	{
		Run("press OK", "wait 0.5");
		Assert.Equal(GameContext.GameStatus.GameStart, GameContext.CurrentStatus);
		Assert.Equal("WAIT00", _scene.State);
		Assert.Null(_scene.Voice.clip);
		Assert.True(_scene.MenuPanel.activeSelf);
	}
}
