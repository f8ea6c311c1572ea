// The start: does the engine's part for the scene's scripts. It builds the scene, runs its frames
// and turns typed commands into gamepad buttons and gaze events.
using System;
using System.Globalization;
using MojingSample.CrossPlatformInput;
using UnityEngine;

Scene scene = new Scene(args.Length > 0 && args[0] == "test");
string line;
while (!scene.Quit && (line = Console.ReadLine()) != null)
{
	Console.WriteLine(scene.Run(line) ? scene.Status() : "no command: " + line);
}

/// <summary>
/// The scene as its scene file would set it up, with the engine's frames and the typed commands.
/// </summary>
public class Scene
{
	public const float FrameTime = 0.02f;
	// The animator controller's states, by the value of Action that picks each: the idles, then
	// those of RoleAction's state numbers.
	static readonly string[] States = { "WAIT00", "WAIT01", "WAIT02", "WAIT03", "HEAD", "BOSOM", "WAIST", "LEG", "FOOT", "DANCE0", "DANCE1" };
	static readonly string[] Buttons = { "UP", "DOWN", "LEFT", "RIGHT", "OK" };
	static readonly string[] Zones = { "Head", "Bosom", "Waist", "Leg", "Foot", "Dance0", "Dance1", "Help", "HelpClose", "Exit", "ExitYes", "ExitNo" };

	public readonly GameObject Rig;
	public readonly GameObject Role;
	public readonly GameObject Hand;
	public readonly GameObject MenuPanel;
	public readonly GameObject HelpPanel;
	public readonly GameObject ExitPanel;
	public readonly Animator Animator;
	public readonly AudioSource Voice;
	public bool Quit;

	/// <summary>
	/// With test, the character carries the Test behaviour in place of RoleAction.
	/// </summary>
	public Scene(bool test)
	{
		Engine.Clear();
		Rig = new GameObject("MojingMain");
		GameObject head = new GameObject("MojingVrHead");
		head.transform.parent = Rig.transform;
		GameObject point = new GameObject("CameraPoint");
		point.transform.parent = head.transform;
		point.transform.localPosition = new Vector3(0, 0, 1);

		GameObject overlay = new GameObject("Overlay");
		Hand = new GameObject("Hand");
		Hand.transform.parent = overlay.transform;
		Hand.SetActive(false);
		overlay.AddComponent<SetOverlay>().Hand = Hand;
		MenuPanel = new GameObject("MenuPanel");
		HelpPanel = new GameObject("HelpPanel");
		HelpPanel.SetActive(false);
		ExitPanel = new GameObject("ExitPanel");
		ExitPanel.SetActive(false);

		// Made before the character, so that its Update comes first in each frame.
		MojingCameraController controller = new GameObject("CameraController").AddComponent<MojingCameraController>();
		Role = new GameObject("Role");
		controller.MainCameraTarget = Rig;
		controller.Role = Role;
		controller.RotateSpeed = 30;
		controller.MoveSpeed = 1;
		Animator = Role.AddComponent<Animator>();
		Animator.SetController("Action", States);
		Voice = Role.AddComponent<AudioSource>();
		if (test)
		{
			Role.AddComponent<Test>();
		}
		else
		{
			RoleAction action = Role.AddComponent<RoleAction>();
			action.CameraTarget = Rig;
			action.Overlay = overlay.GetComponent<SetOverlay>();
			action.MenuPanel = MenuPanel;
			action.HelpPanel = HelpPanel;
			action.ExitPanel = ExitPanel;
		}

		Application.quitting += () => Quit = true;
		Engine.Load();
	}

	public string State
	{
		get { return Array.Find(States, Animator.GetCurrentAnimatorStateInfo(0).IsName); }
	}

	/// <summary>
	/// Runs one typed command, then one frame but after wait; false where the line is no command.
	/// </summary>
	public bool Run(string line)
	{
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		string verb = words.Length > 0 ? words[0] : "";
		string arg = words.Length == 2 ? words[1] : null;
		float seconds;
		if (verb == "wait" && float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
		{
			Wait(seconds);
			return true;
		}
		if (verb == "press" && Array.IndexOf(Buttons, arg) >= 0)
			CrossPlatformInputManager.SetButtonDown(arg);
		else if (verb == "release" && Array.IndexOf(Buttons, arg) >= 0)
			CrossPlatformInputManager.SetButtonUp(arg);
		else if (verb == "enter" && Array.IndexOf(Zones, arg) >= 0)
			Role.SendMessage(arg + "InView");
		else if (verb == "leave" && words.Length == 1)
			Role.SendMessage("OutView");
		else
			return false;
		Engine.Frame(FrameTime);
		return true;
	}

	public void Wait(float seconds)
	{
		for (int i = 0; i < Math.Round(seconds / FrameTime) && !Quit; i++)
		{
			Engine.Frame(FrameTime);
		}
	}

	public string Status()
	{
		AnimatorStateInfo info = Animator.GetCurrentAnimatorStateInfo(0);
		Vector3 p = Rig.transform.position;
		return string.Format(CultureInfo.InvariantCulture,
			"{0} state={1} t={2:0.00} Action={3} voice={4} hand={5} menu={6} help={7} exit={8} rig=({9:0.00}, {10:0.00}, {11:0.00}) yaw={12:0} role={13:0}",
			GameContext.CurrentStatus, State, info.normalizedTime, Animator.GetInteger("Action"), Voice.clip == null ? "-" : Voice.clip.name,
			OnOff(Hand), OnOff(MenuPanel), OnOff(HelpPanel), OnOff(ExitPanel), p.x, p.y, p.z,
			Rig.transform.rotation.eulerAngles.y, Role.transform.rotation.eulerAngles.y);
	}

	private static string OnOff(GameObject o)
	{
		return o.activeSelf ? "on" : "off";
	}
}
