// Stand-in for the headset SDK's input manager: the gamepad's buttons, held or not.
using System.Collections.Generic;

namespace MojingSample.CrossPlatformInput
{
	public static class CrossPlatformInputManager
	{
		private static readonly HashSet<string> _held = new HashSet<string>();

		public static bool GetButton(string name)
		{
			return _held.Contains(name);
		}

		public static void SetButtonDown(string name)
		{
			_held.Add(name);
		}

		public static void SetButtonUp(string name)
		{
			_held.Remove(name);
		}
	}
}
