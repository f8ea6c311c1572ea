using UnityEngine;

/// <summary>
/// The gaze overlay, on the object named Overlay.
/// </summary>
public class SetOverlay : MonoBehaviour
{
	public GameObject Hand;

	/// <summary>
	/// Shows the hand cursor (true) or hides it (false).
	/// </summary>
	public void SetHand(bool show)
	{
		Hand.SetActive(show);
	}
}
