/*
 * Drives gaze-and-confirm interaction with an animated character. The public InView methods record
 * the targeted hotspot in _currentView and set GameContext status to GameTouch, and OutView clears
 * that hotspot. Each frame, while the OK button is held and no action is running, Update calls the
 * matching private Play method. That method starts an animation and voice, or swaps UI panels, and
 * sets status to GameAction. Update then watches animator layer 0 and, near the end of each action
 * clip, zeroes the Action parameter and frees the status. The same loop counts base idle cycles
 * and, after ten, starts a random extra idle with its own voice.
 */
using System;
using System.Collections.Generic;
using MojingSample.CrossPlatformInput;
using UnityEngine;
using UnityEngine.UI;

public class RoleAction : MonoBehaviour
{
#region Animation states and names
 /// <summary>
 /// Values written to the Action parameter when each move starts, paired with the state name of the
 /// same part below. Update writes 1 to 3 for the extra idles and 0 when a clip nears its end.
 /// </summary>
 static int HeadState = 4;
  static int BosomState = 5;
  static int WaistState = 6;
  static int LegState = 7;
  static int FootState = 8;
  static int Dance0State = 9;
  static int Dance1State = 10;
  static string HeadName = "HEAD";
  static string BosomName = "BOSOM";
  static string WaistName = "WAIST";
  static string LegName = "LEG";
  static string FootName = "FOOT";
  static string Dance0Name = "DANCE0";
  static string Dance1Name = "DANCE1";
  /// <summary>
  /// Extra idle states, each with a voice of the same name that plays once the state has begun.
  /// Reaching the last tenth of any of them resets the idle count.
  /// </summary>
  static string Wait1Name = "WAIT01";
  static string Wait2Name = "WAIT02";
  static string Wait3Name = "WAIT03";
#endregion
  /// <summary>
  /// Name of the animator integer parameter that every move and idle is driven through.
  /// </summary>
  static string ActPara = "Action";

  private Animator _animator; //动画控制器
  /// <summary>
  /// Number of WAIT00 loops begun since the last extra idle or since Start.
  /// </summary>
  private int _waitCount = 0;  //待机计数
  public GameObject CameraTarget;

  /// <summary>
  /// Camera target pose for body-part moves; the dance pose is farther out on z. The 180 degree Y
  /// turn points the camera along negative z, back toward the character at the origin.
  /// </summary>
  private Vector3 _targetPosition = new Vector3(0, 1.18f, .9f);
  private Vector3 _targetDancePosition = new Vector3(0, 1.18f, 2.29f);
  private Vector3 _targetRotation = new Vector3(0, 180, 0);
  /// <summary>
  /// Set when a random idle is chosen and cleared once its voice starts, so each extra idle speaks
  /// once.
  /// </summary>
  private bool _playOtherWait = false;//待机其他
  /// <summary>
  /// Latch that makes each WAIT00 loop count once: it is set in the loop's first fifth and cleared
  /// at nine tenths.
  /// </summary>
  private bool _playWait = false;//重新计数

  /// <summary>
  /// Hotspot currently targeted, set by the InView methods and read by Update to pick a Play
  /// method.
  /// </summary>
  private ViewPart _currentView = ViewPart.None;
  public SetOverlay Overlay;
  /// <summary>
  /// MenuPanel is hidden while a dance, the help panel or the exit panel is up, and shown again
  /// when they end.
  /// </summary>
  public GameObject MenuPanel;
  public GameObject HelpPanel;
  public GameObject ExitPanel;
  /// <summary>
  /// Voice clips keyed by state name, filled once in InitVoices.
  /// </summary>
  private Dictionary<string,AudioClip> _audioClips;
  private AudioSource _audioSource;
  
	/// <summary>
	/// The animator and the voices are set up here so they exist before any Update or PlayVoice
	/// call.
	/// </summary>
	void Awake () {
	  _animator = GetComponent<Animator>();
	  MoveCamera2Perfect();
    InitVoices();
	}

  void Start () {
    _waitCount = 0;
	}
	
	
	void Update () {
        // GetButton is true on every frame the button is held. Repeats are stopped only because
        // each Play sets status to GameAction, which this test then rejects.
        if (CrossPlatformInputManager.GetButton("OK") && GameContext.CurrentStatus != GameContext.GameStatus.GameAction)
        {
            // _currentView holds one value, so at most one branch runs; with None, the press is
            // ignored.
            if (_currentView == ViewPart.HeadView) 
                HeadPlay();
            if(_currentView == ViewPart.BosomView)
                BosomPlay();
            if (_currentView == ViewPart.WaistView)
                WaistPlay();
            if (_currentView == ViewPart.LegView)
                LegPlay();
            if (_currentView == ViewPart.FootView)
                FootPlay();
            if (_currentView == ViewPart.Dance0View)
                Dance0Play();
            if (_currentView == ViewPart.Dance1View)
                Dance1Play();

            if (_currentView == ViewPart.HelpView)
                HelpPlay();
            if (_currentView == ViewPart.HelpCloseView)
                HelpClosePlay();
            if (_currentView == ViewPart.ExitView)
                ExitPlay();
            if (_currentView == ViewPart.ExitYesView)
                ExitYesPlay();
            if (_currentView == ViewPart.ExitNoView)
                ExitNoPlay();
        }      
	     
        //获取动画控制器的参数值
        var act = _animator.GetInteger(ActPara);
        //获取当前动画状态的信息
	    AnimatorStateInfo currentStateInfo = _animator.GetCurrentAnimatorStateInfo(0);//得到0层的动画
        //获取标签,结束清空参数值
	    
	    if (currentStateInfo.IsName(HeadName) && Mathf.Repeat(currentStateInfo.normalizedTime, 1f) >= 0.90f)
	    {
	        // Mathf.Repeat keeps only the fraction of normalizedTime, so this fires in the last
	        // tenth of every loop: 2.93 becomes 0.93, which passes 0.90. It repeats on each frame
	        // in that window, rewriting the same values.
	        _animator.SetInteger(ActPara, 0);//设置为0
            if (GameContext.CurrentStatus != GameContext.GameStatus.GameFree)
                GameContext.CurrentStatus = GameContext.GameStatus.GameFree;//设置GameStatus
	    }

        // The same end-of-clip reset for the remaining body-part moves.
        if (currentStateInfo.IsName(BosomName) && Mathf.Repeat(currentStateInfo.normalizedTime, 1f) >= 0.90f)
        {
            _animator.SetInteger(ActPara, 0);//设置为0
            if (GameContext.CurrentStatus != GameContext.GameStatus.GameFree)
                GameContext.CurrentStatus = GameContext.GameStatus.GameFree;//设置GameStatus
        }

        if (currentStateInfo.IsName(WaistName) && Mathf.Repeat(currentStateInfo.normalizedTime, 1f) >= 0.90f)
        {
            _animator.SetInteger(ActPara, 0);//设置为0
            if (GameContext.CurrentStatus != GameContext.GameStatus.GameFree)
                GameContext.CurrentStatus = GameContext.GameStatus.GameFree;//设置GameStatus
        }
        if (currentStateInfo.IsName(LegName) && Mathf.Repeat(currentStateInfo.normalizedTime, 1f) >= 0.90f)
        {
            _animator.SetInteger(ActPara, 0);//设置为0
            if (GameContext.CurrentStatus != GameContext.GameStatus.GameFree)
                GameContext.CurrentStatus = GameContext.GameStatus.GameFree;//设置GameStatus
        }
        if (currentStateInfo.IsName(FootName) && Mathf.Repeat(currentStateInfo.normalizedTime, 1f) >= 0.90f)
        {
            _animator.SetInteger(ActPara, 0);//设置为0
            if (GameContext.CurrentStatus != GameContext.GameStatus.GameFree)
                GameContext.CurrentStatus = GameContext.GameStatus.GameFree;//设置GameStatus
        }
	    if (currentStateInfo.IsName(Dance0Name) && Mathf.Repeat(currentStateInfo.normalizedTime, 1f) >= 0.90f)
	    {
	        _animator.SetInteger(ActPara, 0);//设置为0
	        // Dance moves also bring back the menu that Dance0Play or Dance1Play hid.
	        MenuPanel.SetActive(true);
            if (GameContext.CurrentStatus != GameContext.GameStatus.GameFree)
                GameContext.CurrentStatus = GameContext.GameStatus.GameFree;//设置GameStatus
	    }
        if (currentStateInfo.IsName(Dance1Name) && Mathf.Repeat(currentStateInfo.normalizedTime, 1f) >= 0.90f)
        {
            _animator.SetInteger(ActPara, 0);//设置为0
            MenuPanel.SetActive(true);
            if (GameContext.CurrentStatus != GameContext.GameStatus.GameFree)
                GameContext.CurrentStatus = GameContext.GameStatus.GameFree;//设置GameStatus
        }

        //设置wait1、wait2或wait3为0,即跳出待机状态
        if ((currentStateInfo.IsName(Wait1Name)) || (currentStateInfo.IsName(Wait2Name)) || (currentStateInfo.IsName(Wait3Name)))
	    {
	        // Ending an extra idle zeroes the count, so ten more WAIT00 loops are needed before
	        // the next one.
	        if (Mathf.Repeat(currentStateInfo.normalizedTime, 1f) >= 0.90f)
	        {
	            _waitCount = 0;
	            _animator.SetInteger(ActPara, 0);
	        }
	    }
	    //播放其他待机动作的声音
        if (_playOtherWait && (currentStateInfo.IsName(Wait1Name)) && Mathf.Repeat(currentStateInfo.normalizedTime, 1f) >= 0.05f)
	    {
            // The 0.05 threshold waits until the idle state is current and underway. Clearing the
            // flag stops the voice from restarting on later frames.
            PlayVoice(Wait1Name);
            _playOtherWait = false;
	    }
	    if (_playOtherWait && (currentStateInfo.IsName(Wait2Name)) && Mathf.Repeat(currentStateInfo.normalizedTime, 1f) >= 0.05f)
	    {
            PlayVoice(Wait2Name);
            _playOtherWait = false;
	    }
        if (_playOtherWait && (currentStateInfo.IsName(Wait3Name)) && Mathf.Repeat(currentStateInfo.normalizedTime, 1f) >= 0.05f)
        {
            PlayVoice(Wait3Name);
            _playOtherWait = false;
        }
	    // Counts a WAIT00 loop when its first fifth is seen with the latch open; frames at 0.03
	    // and 0.10 of one loop add only 1.
	    if (currentStateInfo.IsName("WAIT00") && !_playWait &&
	        Mathf.Repeat(currentStateInfo.normalizedTime, 1f) >= 0.0f && Mathf.Repeat(currentStateInfo.normalizedTime, 1f) <= 0.2f)
	    {
	        _playWait = true;
	        _waitCount++;
	    }
	    if (currentStateInfo.IsName("WAIT00") && _playWait && Mathf.Repeat(currentStateInfo.normalizedTime, 1f) >= 0.9f)
	    {
	        _playWait = false;
	        // The count becomes 10 at the start of the tenth loop, so the end of that loop is the
	        // first to pass this test.
	        if (_waitCount > 9)
	        {
	            // The int overload excludes the upper bound, so idle is 1, 2 or 3, and every one
	            // of those values sets _playOtherWait.
	            var idle = UnityEngine.Random.Range(1, 4);
	            // Action keeps this value until Update sees the chosen idle in its last tenth and
	            // writes 0.
	            _animator.SetInteger(ActPara, idle);
	            if (idle == 1)
	                _playOtherWait = true;
	            if (idle == 2)
	                _playOtherWait = true;
                if (idle == 3)
                    _playOtherWait = true;
	        }
	    }
    }

  /// <summary>
  /// Snaps the camera target to its standard pose and returns the character to the origin with no
  /// rotation. This undoes the Y turn applied by the dance moves.
  /// </summary>
  private void MoveCamera2Perfect()
  {
    CameraTarget.transform.position = _targetPosition;
    CameraTarget.transform.rotation = Quaternion.Euler(_targetRotation);

    gameObject.transform.position = Vector3.zero;
    gameObject.transform.rotation = Quaternion.Euler(Vector3.zero);
  }

  /// <summary>
  /// 进入头部区域
  /// </summary>
  public void HeadInView()
  {
      // While a move runs, gaze entries are ignored so the status is not pulled back to GameTouch.
      if (GameContext.CurrentStatus == GameContext.GameStatus.GameAction)
          return;
    // A different hotspot is taken only after OutView resets the view to None, so with overlapping
    // hotspots the first one entered stays.
    if (_currentView == ViewPart.None || _currentView == ViewPart.HeadView)
    {
      Debug.Log("head in ...");
      _currentView = ViewPart.HeadView;
      Overlay.SetHand(true);
    }
      // Status becomes GameTouch even when the view was not taken, for example when the head is
      // entered while the bosom is still held.
      GameContext.CurrentStatus = GameContext.GameStatus.GameTouch;
  }

  /// <summary>
  /// Clears the view so the next InView can take over, and hides the hand. During a move the status
  /// is left alone, because Update's end check frees it.
  /// </summary>
  public void OutView()
  {
    Debug.Log(" OutView ...");
    _currentView = ViewPart.None;
    Overlay.SetHand(false);
      if (GameContext.CurrentStatus != GameContext.GameStatus.GameAction)
          GameContext.CurrentStatus = GameContext.GameStatus.GameFree;
  }
  /// <summary>
  /// 头部交互完成
  /// </summary>
  private void HeadPlay()
  {
      if (GameContext.CurrentStatus == GameContext.GameStatus.GameAction)
          return;
    // The camera is reset before each body-part move so every move is seen from the same pose.
    MoveCamera2Perfect();

    // Both the parameter and a direct 0.1 cross-fade are set. Update zeroes Action when HEAD
    // reaches its last tenth.
    _animator.SetInteger(ActPara, HeadState);//设置状态
    _animator.CrossFade(HeadName, 0.1f);//设置状态

         PlayVoice(HeadName);//播放声音

        // GameAction blocks further OK dispatch and body-part gaze entries until that end check
        // sets GameFree.
        GameContext.CurrentStatus = GameContext.GameStatus.GameAction;
  }
    /// <summary>
    /// 进入Bosom区域
    /// </summary>
    public void BosomInView()
    {
        if (GameContext.CurrentStatus == GameContext.GameStatus.GameAction)
            return;
        // Same entry rules as HeadInView.
        if (_currentView == ViewPart.None || _currentView == ViewPart.BosomView)
        {
            Debug.Log("Bosom in ...");
            _currentView = ViewPart.BosomView;
            Overlay.SetHand(true);
        }
        GameContext.CurrentStatus = GameContext.GameStatus.GameTouch;
    }
    /// <summary>
    /// Bosom交互完成
    /// </summary>
    private void BosomPlay()
    {
        if (GameContext.CurrentStatus == GameContext.GameStatus.GameAction)
            return;
        // Same sequence as HeadPlay, using the BOSOM state and voice.
        MoveCamera2Perfect();

        _animator.SetInteger(ActPara, BosomState);//设置状态
        _animator.CrossFade(BosomName, 0.1f);//设置状态
        PlayVoice(BosomName);//播放声音

        GameContext.CurrentStatus = GameContext.GameStatus.GameAction;
    }

    /// <summary>
    /// 进入Waist区域
    /// </summary>
    public void WaistInView()
    {
        if (GameContext.CurrentStatus == GameContext.GameStatus.GameAction)
            return;
        // Same entry rules as HeadInView.
        if (_currentView == ViewPart.None || _currentView == ViewPart.WaistView)
        {
            Debug.Log("Waist in ...");
            _currentView = ViewPart.WaistView;
            Overlay.SetHand(true);
        }
        GameContext.CurrentStatus = GameContext.GameStatus.GameTouch;
    }
    /// <summary>
    /// Waist交互完成
    /// </summary>
    private void WaistPlay()
    {
        if (GameContext.CurrentStatus == GameContext.GameStatus.GameAction)
            return;
        // Same sequence as HeadPlay, using the WAIST state and voice.
        MoveCamera2Perfect();

        _animator.SetInteger(ActPara, WaistState);//设置状态
        _animator.CrossFade(WaistName, 0.1f);//设置状态
        PlayVoice(WaistName);//播放声音

        GameContext.CurrentStatus = GameContext.GameStatus.GameAction;
    }

    /// <summary>
    /// 进入Leg区域
    /// </summary>
    public void LegInView()
    {
        if (GameContext.CurrentStatus == GameContext.GameStatus.GameAction)
            return;
        // Same entry rules as HeadInView.
        if (_currentView == ViewPart.None || _currentView == ViewPart.LegView)
        {
            Debug.Log("Leg in ...");
            _currentView = ViewPart.LegView;
            Overlay.SetHand(true);
        }
        GameContext.CurrentStatus = GameContext.GameStatus.GameTouch;
    }
    /// <summary>
    /// Leg交互完成
    /// </summary>
    private void LegPlay()
    {
        if (GameContext.CurrentStatus == GameContext.GameStatus.GameAction)
            return;
        // Same sequence as HeadPlay, using the LEG state and voice.
        MoveCamera2Perfect();

        _animator.SetInteger(ActPara, LegState);//设置状态
        _animator.CrossFade(LegName, 0.1f);//设置状态
        PlayVoice(LegName);//播放声音

        GameContext.CurrentStatus = GameContext.GameStatus.GameAction;
    }

    /// <summary>
    /// 进入Foot区域
    /// </summary>
    public void FootInView()
    {
        if (GameContext.CurrentStatus == GameContext.GameStatus.GameAction)
            return;
        // Same entry rules as HeadInView.
        if (_currentView == ViewPart.None || _currentView == ViewPart.FootView)
        {
            Debug.Log("Foot in ...");
            _currentView = ViewPart.FootView;
            Overlay.SetHand(true);
        }
        GameContext.CurrentStatus = GameContext.GameStatus.GameTouch;
    }
    /// <summary>
    /// Foot交互完成
    /// </summary>
    private void FootPlay()
    {
        if (GameContext.CurrentStatus == GameContext.GameStatus.GameAction)
            return;
        // Same sequence as HeadPlay, using the FOOT state and voice.
        MoveCamera2Perfect();

        _animator.SetInteger(ActPara, FootState);//设置状态
        _animator.CrossFade(FootName, 0.1f);//设置状态
        PlayVoice(FootName);//播放声音

        GameContext.CurrentStatus = GameContext.GameStatus.GameAction;
    }

    /// <summary>
    /// 进入Dance0区域
    /// </summary>
    public void Dance0InView()
    {
        // Unlike the body-part entries, this has no GameAction check and shows no hand, so it sets
        // GameTouch even during a move.
        if (_currentView == ViewPart.None || _currentView == ViewPart.Dance0View)
        {
            Debug.Log("Dance0 in ...");
            _currentView = ViewPart.Dance0View;
        }
        GameContext.CurrentStatus = GameContext.GameStatus.GameTouch;
    }
    /// <summary>
    /// Dance0交互完成
    /// </summary>
    private void Dance0Play()
    {
        if (GameContext.CurrentStatus == GameContext.GameStatus.GameAction)
            return;
        // Dance uses the farther camera target and turns the character to 330 degrees about Y,
        // which is 30 degrees the other way. The next body-part move's MoveCamera2Perfect undoes
        // the turn.
        CameraTarget.transform.position = _targetDancePosition;
        CameraTarget.transform.rotation = Quaternion.Euler(_targetRotation);
        gameObject.transform.rotation = Quaternion.Euler(new Vector3(0, 330, 0));
        // The menu stays hidden for the dance; Update shows it again at the clip's last tenth.
        MenuPanel.SetActive(false);
        _animator.SetInteger(ActPara, Dance0State);//设置状态
        _animator.CrossFade(Dance0Name, 0.1f);//设置状态
        PlayVoice(Dance0Name); //播放声音

        GameContext.CurrentStatus = GameContext.GameStatus.GameAction;
    }
    /// <summary>
    /// 进入Dance1区域
    /// </summary>
    public void Dance1InView()
    {
        // Same entry rules as Dance0InView.
        if (_currentView == ViewPart.None || _currentView == ViewPart.Dance1View)
        {
            Debug.Log("Dance1 in ...");
            _currentView = ViewPart.Dance1View;
        }
        GameContext.CurrentStatus = GameContext.GameStatus.GameTouch;
    }
    /// <summary>
    /// Dance1交互完成
    /// </summary>
    private void Dance1Play()
    {
        if (GameContext.CurrentStatus == GameContext.GameStatus.GameAction)
            return;
        CameraTarget.transform.position = _targetDancePosition;
        CameraTarget.transform.rotation = Quaternion.Euler(_targetRotation);
        // Same as Dance0Play but with a 340 degree turn and the DANCE1 state and voice.
        gameObject.transform.rotation = Quaternion.Euler(new Vector3(0, 340, 0));
        MenuPanel.SetActive(false);
        _animator.SetInteger(ActPara, Dance1State);//设置状态
        _animator.CrossFade(Dance1Name, 0.1f);//设置状态
        PlayVoice(Dance1Name); //播放声音

        GameContext.CurrentStatus = GameContext.GameStatus.GameAction;
    }

    /// <summary>
    /// 进入Help区域
    /// </summary>
    public void HelpInView()
    {
        // Same entry rules as Dance0InView, with no GameAction check.
        if (_currentView == ViewPart.None || _currentView == ViewPart.HelpView)
        {
            Debug.Log("Help in ...");
            _currentView = ViewPart.HelpView;
        }
        GameContext.CurrentStatus = GameContext.GameStatus.GameTouch;
    }
    /// <summary>
    /// Help交互完成
    /// </summary>
    private void HelpPlay()
    {
        if (GameContext.CurrentStatus == GameContext.GameStatus.GameAction)
            return;
        // The help panel replaces the menu. No clip plays, so Update's end checks do not free the
        // status; an InView method without the GameAction check, such as HelpCloseInView, moves it
        // to GameTouch.
        HelpPanel.SetActive(true);
        MenuPanel.SetActive(false);
        GameContext.CurrentStatus = GameContext.GameStatus.GameAction;
    }
    /// <summary>
    /// 进入HelpClose区域
    /// </summary>
    public void HelpCloseInView()
    {
        if (_currentView == ViewPart.None || _currentView == ViewPart.HelpCloseView)
        {
            Debug.Log("HelpClose in ...");
            _currentView = ViewPart.HelpCloseView;
        }
        GameContext.CurrentStatus = GameContext.GameStatus.GameTouch;
    }
    /// <summary>
    /// HelpClose交互完成
    /// </summary>
    private void HelpClosePlay()
    {
        if (GameContext.CurrentStatus == GameContext.GameStatus.GameAction)
            return;
        // Reverses HelpPlay by hiding help and restoring the menu.
        HelpPanel.SetActive(false);
        MenuPanel.SetActive(true);
        GameContext.CurrentStatus = GameContext.GameStatus.GameAction;
    }

    /// <summary>
    /// 进入Exit区域
    /// </summary>
    public void ExitInView()
    {
        if (_currentView == ViewPart.None || _currentView == ViewPart.ExitView)
        {
            Debug.Log("Exit in ...");
            _currentView = ViewPart.ExitView;
        }
        GameContext.CurrentStatus = GameContext.GameStatus.GameTouch;
    }
    /// <summary>
    /// Exit交互完成
    /// </summary>
    private void ExitPlay()
    {
        if (GameContext.CurrentStatus == GameContext.GameStatus.GameAction)
            return;
        // The exit panel replaces the menu and waits for the yes or no hotspot.
        ExitPanel.SetActive(true);
        MenuPanel.SetActive(false);
        GameContext.CurrentStatus = GameContext.GameStatus.GameAction;
    }
    /// <summary>
    /// 进入ExitYes区域
    /// </summary>
    public void ExitYesInView()
    {
        if (_currentView == ViewPart.None || _currentView == ViewPart.ExitYesView)
        {
            Debug.Log("Exit Yes in ...");
            _currentView = ViewPart.ExitYesView;
        }
        GameContext.CurrentStatus = GameContext.GameStatus.GameTouch;
    }
    /// <summary>
    /// ExitYes交互完成
    /// </summary>
    private void ExitYesPlay()
    {
        if (GameContext.CurrentStatus == GameContext.GameStatus.GameAction)
            return;
        // Status is set first so a held OK cannot re-enter while quitting. Application.Quit has no
        // effect in the Unity editor.
        GameContext.CurrentStatus = GameContext.GameStatus.GameAction;
        Application.Quit();
    }
    /// <summary>
    /// 进入ExitNo区域
    /// </summary>
    public void ExitNoInView()
    {
        if (_currentView == ViewPart.None || _currentView == ViewPart.ExitNoView)
        {
            Debug.Log("Exit No in ...");
            _currentView = ViewPart.ExitNoView;
        }
        GameContext.CurrentStatus = GameContext.GameStatus.GameTouch;
    }
    /// <summary>
    /// ExitNo交互完成
    /// </summary>
    private void ExitNoPlay()
    {
        if (GameContext.CurrentStatus == GameContext.GameStatus.GameAction)
            return;
        // Reverses ExitPlay by closing the panel and restoring the menu.
        ExitPanel.SetActive(false);
        MenuPanel.SetActive(true);
        GameContext.CurrentStatus = GameContext.GameStatus.GameAction;
    }

    private void InitVoices()
    {
        // Resources.Load reads voice/ plus the state name from a Resources folder and returns null
        // for a missing clip, which is then stored under that key.
        _audioClips = new Dictionary<string, AudioClip>(8);
        _audioClips[HeadName] = Resources.Load<AudioClip>("voice/" + HeadName);
        _audioClips[BosomName] = Resources.Load<AudioClip>("voice/" + BosomName);
        _audioClips[WaistName] = Resources.Load<AudioClip>("voice/" + WaistName);
        _audioClips[LegName] = Resources.Load<AudioClip>("voice/" + LegName);
        _audioClips[FootName] = Resources.Load<AudioClip>("voice/" + FootName);
        _audioClips[Dance0Name] = Resources.Load<AudioClip>("voice/" + Dance0Name);
        _audioClips[Dance1Name] = Resources.Load<AudioClip>("voice/" + Dance1Name);
        _audioClips[Wait1Name] = Resources.Load<AudioClip>("voice/" + Wait1Name);
        _audioClips[Wait2Name] = Resources.Load<AudioClip>("voice/" + Wait2Name);
        _audioClips[Wait3Name] = Resources.Load<AudioClip>("voice/" + Wait3Name);
        // Taken from this same object; PlayVoice uses it directly.
        _audioSource = GetComponent<AudioSource>();//AudioSource
    }
    /// <summary>
    /// Replaces the single source's clip and restarts it, so a new voice cuts off one still
    /// playing. The name must be a key added in InitVoices, or the dictionary lookup throws.
    /// </summary>
    private void PlayVoice(string voiceName)
    {
        _audioSource.clip = _audioClips[voiceName];
        _audioSource.loop = false;
        _audioSource.Play();
    }
}
