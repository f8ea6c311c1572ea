/*
 * Unity component whose Start, Update and OnCallMusicPlay methods contain no code.
 */
using UnityEngine;

public class ReceiverScript : MonoBehaviour 
{
	void Start()
	{
		
	}
	void Update()
	{
		
	}
	void OnCallMusicPlay()
	{
	}
	
	
}
