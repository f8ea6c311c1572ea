/*
 * Moves a camera from cross-platform buttons, and the shared static game status decides which
 * moves are allowed. Update polls the buttons each frame unless the status is GameInit. UP and
 * DOWN step the camera horizontally toward or away from a scene camera point, or change its height
 * while OK is held. LEFT and RIGHT orbit the camera around Role. Each step scales with
 * Time.deltaTime and is dropped, not clamped, when it would leave the allowed range.
 */
using UnityEngine;
using MojingSample.CrossPlatformInput;

public class GameContext
{
	public enum GameStatus
	{
		GameInit,
		GameStart,
		GameFree,	//可交互
		GameTouch,	//坐下,不可逛街
		GameAction,	//不可逛街
	};
	/// <summary>
	/// Static, so all scripts share one status; Awake resets it to GameStart.
	/// </summary>
	public static GameStatus CurrentStatus = GameStatus.GameStart;
}

public class MojingCameraController : MonoBehaviour 
{
	public GameObject MainCameraTarget;
	public GameObject Role;
	public int RotateSpeed;
	public int MoveSpeed;	//1s 上升n米

	private Transform _mainCameraTransform;
	private Transform _cameraPoint;
	float minDis;
	float maxDis;
	private void Awake()
	{
		_mainCameraTransform = MainCameraTarget.transform;
		GameContext.CurrentStatus = GameContext.GameStatus.GameStart;
		// Requires this scene path to exist when Awake runs.
		_cameraPoint = GameObject.Find("MojingMain/MojingVrHead/CameraPoint").transform;
		// Distance limits to Role, about 1.48 and 3.22 units.
		minDis = new Vector3(0, 1.18f, 0.90f).magnitude;
		maxDis = new Vector3(0, 1.18f, 3f).magnitude;
	}

	void Update()
	{
		if (GameContext.CurrentStatus == GameContext.GameStatus.GameInit) {
			return;
		}
		if(CrossPlatformInputManager.GetButton("UP"))
		{
			if(CrossPlatformInputManager.GetButton("OK")) 
			{
				MainCameraUpDown(1);
			}
			else 
			{
				MainCameraMove(1);
			}
		}
		if(CrossPlatformInputManager.GetButton("DOWN"))
		{
			if(CrossPlatformInputManager.GetButton("OK")) 
			{
				MainCameraUpDown(-1);
			}
			else 
			{
				MainCameraMove(-1);
			}
		}
		if(CrossPlatformInputManager.GetButton("LEFT")) 
		{
			MainCameraRotate(1);
		}
		if(CrossPlatformInputManager.GetButton("RIGHT")) 
		{
			MainCameraRotate(-1);
		}

	}
	/// <summary>
	/// dir==1 逆时针
	/// dir==-1 顺时针
	/// </summary>
	/// <param name="dir">Dir.</param>
	public void MainCameraRotate(int dir)
	{
		Debug.Log("MainCamera Rotate ..."+dir);
		// Angle in degrees for this frame: RotateSpeed 30 at a 0.02s frame gives 0.6.
		float rotationSpeed = RotateSpeed * Time.deltaTime * dir;

		_mainCameraTransform.RotateAround(Role.transform.position, Vector3.up, rotationSpeed);
	}
	/// <summary>
	/// dir==1 向前移动
	/// dir==-1 向后移动
	/// </summary>
	/// <param name="dir">Dir.</param>
	public void MainCameraMove(int dir)
	{
		if (GameContext.CurrentStatus == GameContext.GameStatus.GameTouch ||
			GameContext.CurrentStatus == GameContext.GameStatus.GameAction) 
		{
			return;
		}
		Debug.Log("MainCamera Move ...");
		float s = MoveSpeed * Time.deltaTime * dir;
		// Step length scales with the offset to the camera point, not only with MoveSpeed.
		Vector3 p = (_cameraPoint.position - _mainCameraTransform.position)* s;
		Vector3 toDir = new Vector3(p.x, 0f, p.z);
		Vector3 forward = new Vector3(_mainCameraTransform.position.x + toDir.x, 
			_mainCameraTransform.position.y,
			_mainCameraTransform.position.z + p.z);
		//检测距离
		float d = Vector3.Distance(forward, Role.transform.position);
		// The whole step is skipped if the new 3D distance to Role falls outside this range.
		if (d > maxDis || d < minDis) 
		{
			return;
		}

		_mainCameraTransform.Translate(toDir, Space.World);
	}
	/// <summary>
	/// dir==1 向上
	/// dir==-1 向下
	/// </summary>
	/// <param name="dir">Dir.</param>
	public void MainCameraUpDown(int dir)
	{
		// Height changes are blocked here, as moves are; rotating still works.
		if (GameContext.CurrentStatus == GameContext.GameStatus.GameTouch ||
			GameContext.CurrentStatus == GameContext.GameStatus.GameAction) 
		{
			return;
		}
		Debug.Log("MainCamera UpDown ...");
		float s = MoveSpeed * Time.deltaTime * dir;
		// At y 2.99 a 0.05 step would reach 3.04 and is refused, so height can stop short of a
		// limit.
		if (_mainCameraTransform.position.y + s > 3f || 
			_mainCameraTransform.position.y + s < 0.45f) 
		{
			return;
		}
		_mainCameraTransform.Translate(0, s, 0, Space.World);
	}

	public void TouchRole()
	{
	}

	public void GameBack()
	{
	}
}
