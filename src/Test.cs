/*
 * Finds the object named Overlay once in Awake, then turns the hand on or off through its
 * SetOverlay component on HeadInView and OutView.
 */
using UnityEngine;

public class Test : MonoBehaviour
{
  private GameObject _overlay;
  void Awake()
  {
    _overlay = GameObject.Find("Overlay");
  }

	void Start () {
	
	}
	
	void Update () {
	
	}

  public void HeadInView()
  {
    Debug.Log("head in ...");
    _overlay.GetComponent<SetOverlay>().SetHand(true);
  }

  public void OutView()
  {
    Debug.Log(" OutView ...");
    _overlay.GetComponent<SetOverlay>().SetHand(false);
  }
}
