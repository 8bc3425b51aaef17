/*
 * Moves a school of fish back and forth between _iniPosi and _endPosi with iTween, scatters the
 * fish when the player touches the group, and brings them back once all are eaten. Start finds the
 * PlayerBody object, records the children and their local positions, and starts IniPosi. IniPosi
 * and EndPosi start each other through iTween OnComplete, so the shuttle runs until iTween.Stop
 * ends it. Each frame CheckFishes counts children whose SkinnedMeshRenderer is off. When all are
 * off and the player is far enough away, GatherBack restores the fish and restarts the shuttle 2 s
 * later.
 */
using UnityEngine;
using System.Collections.Generic;

public class FishGroupMovement : MonoBehaviour 
{
	//Fish Group Movement Variables
	public Transform _iniPosi;
	public Transform _endPosi;
	public Transform _presentPosi;
    private Transform[] _children; 

    // Fish Speed Movement
	private List<GameObject> _fishes = new List<GameObject> ();
	public float _speed;
	public bool _sharkAttack;
    public bool _zDepth;
    private Vector2 _rdmPosi;
    public SkinnedMeshRenderer[] _visibleFish;
    public Vector3[] _iniPosiVector;
    public GameObject _playShark;

	void Awake () 
	{
	}


	void Start () 
	{
        // BackInGame measures the player's distance to the group from this object.
        _playShark = GameObject.FindGameObjectWithTag("PlayerBody");

        //count child objects
        var _childrenLength = transform.childCount;

        _visibleFish = new SkinnedMeshRenderer[_childrenLength];

        // Local positions are captured before any tween touches the children, so GatherBack can
        // put them back.
        SmallFishCount();
        IniPosi();
	}

	void Update () 
	{
        CheckFishes();
	}

	/// <summary>
	/// Every child turns to face _endPosi over 1.5 s while the whole group travels there at _speed.
	/// When _zDepth is false only x and y are tweened, so the group keeps its z.
	/// </summary>
	void IniPosi()
	{
        foreach (Transform fishChild in transform)
        {
            iTween.LookTo(fishChild.gameObject, iTween.Hash("looktarget", _endPosi.position, "time", 1.5, "easetype", iTween.EaseType.easeInOutSine));
        }
			
			if (_zDepth == false) 
			{
                iTween.MoveTo(gameObject, iTween.Hash("name", "IniPosi", "x", _endPosi.position.x, "y", _endPosi.position.y, "speed", _speed, "delay", 0,  "easetype", iTween.EaseType.easeInOutSine, "OnComplete", "EndPosi", "OnCompleteTarget", gameObject));
			}
        else
			{
                iTween.MoveTo(gameObject, iTween.Hash("name", "IniPosi", "x", _endPosi.position.x, "y", _endPosi.position.y, "z", _endPosi.position.z, "speed", _speed, "delay", 0, "easetype", iTween.EaseType.easeInOutSine, "OnComplete", "EndPosi", "OnCompleteTarget", gameObject));
			}
        
    }

	/// <summary>
	/// Mirrors IniPosi: the fish face _iniPosi, the group travels back, and IniPosi starts again on
	/// arrival.
	/// </summary>
	void EndPosi()
	{
        foreach (Transform fishChild in transform)
        {
            iTween.LookTo(fishChild.gameObject, iTween.Hash("looktarget", _iniPosi.position, "time", 1.5, "easetype", iTween.EaseType.easeInOutSine));
        }
        if (_zDepth == false)
        {
            iTween.MoveTo(gameObject, iTween.Hash("name", "EndPosi", "x", _iniPosi.position.x, "y", _iniPosi.position.y, "speed", _speed, "delay", 0, "easetype", iTween.EaseType.easeInOutSine, "OnComplete", "IniPosi", "OnCompleteTarget", gameObject));
        }
        else
        {
            iTween.MoveTo(gameObject, iTween.Hash("name", "EndPosi", "x", _iniPosi.position.x, "y", _iniPosi.position.y, "z", _iniPosi.position.z, "speed", _speed, "delay", 0, "easetype", iTween.EaseType.easeInOutSine, "OnComplete", "IniPosi", "OnCompleteTarget", gameObject));
        }
    }

	/// <summary>
	/// Gives each fish a random offset of -5 to 5 on two axes. It looks toward that offset in world
	/// x and y, while MoveAdd applies it in local space: the first value along the child's z and
	/// the second along its y. For example, the offset (2, -3) aims 2 right and 3 down, then moves
	/// +2 on local z and -3 on local y.
	/// </summary>
	void RandomDirection()
	{
		// Both assignments to _sharkAttack happen within this call, so the flag is false again by
		// the time the next trigger arrives.
		_sharkAttack = true;

        foreach (Transform fishChild in transform)
        {
            _rdmPosi = new Vector2(Random.Range(-5.0f, 5.0f), Random.Range(-5.0f, 5.0f));
            print("Random: " + _rdmPosi);

            //Calculate Random Direction
            Vector3 _lookToPosi = new Vector3(fishChild.position.x + _rdmPosi.x, fishChild.position.y + _rdmPosi.y, fishChild.position.z);

            iTween.LookTo(fishChild.gameObject, iTween.Hash("looktarget", _lookToPosi, "time", 0.5, "easetype", iTween.EaseType.easeInOutSine));
            iTween.MoveAdd(fishChild.gameObject, iTween.Hash("z", _rdmPosi.x, "y", _rdmPosi.y, "speed", _speed, "delay", 0, "easetype", iTween.EaseType.easeInOutSine, "islocal", true));
        }

		// The MoveAdd calls above have already used the old speed, so 4 applies only to the tweens
		// started after this.
		_speed = 4;
		_sharkAttack = false;
	}

	/// <summary>
	/// Fills _fishes in child order, so _iniPosiVector[i] holds the starting local position of
	/// _fishes[i].
	/// </summary>
	void SmallFishCount()
	{
        foreach (Transform trans in transform)
        {
            _fishes.Add(trans.gameObject);
        }

        _iniPosiVector = new Vector3[_fishes.Count];

        for (int i = 0; i < _fishes.Count; i++)
        {
            _iniPosiVector[i] = _fishes[i].transform.localPosition;
        }
	}

    /// <summary>
    /// With no children, 0 equals 0, so BackInGame is tried every frame.
    /// </summary>
    void CheckFishes()
    {
        int checkCounter = 0;

        for (int i = 0; i < _fishes.Count; i++)
        {
            // An eaten fish has its mesh hidden.
            if (_fishes[i].GetComponent<SkinnedMeshRenderer>().enabled == false)
            {
                checkCounter++;
            }
        }

        if (checkCounter == _fishes.Count)
        {
            BackInGame();
        }
    }

    void GatherBack()
    {
        int count = 0;
        foreach (Transform fishChild in transform)
        {
            // Each fish is shown again at its starting place. Count matches children to
            // _iniPosiVector by order, so children must not change after Start.
            fishChild.localPosition = _iniPosiVector[count];
            fishChild.GetComponent<SkinnedMeshRenderer>().enabled = true;
            count++;
        }

        // The 2 s pause lets the restored fish sit still before the shuttle starts again.
        Invoke("IniPosi", 2);
    }

    void BackInGame()
    {
        float shark_FishDist = (_playShark.transform.position - transform.position).magnitude;
        
        // The school comes back only when the player is at least 15 units from the group.
        if (shark_FishDist >= 15.0f)
        {
            GatherBack();
        }
    }

    /// <summary>
    /// Only a Player-tagged collider scatters the school. iTween.Stop on the group ends the
    /// IniPosi/EndPosi chain, and only GatherBack starts it again.
    /// </summary>
    void OnTriggerEnter(Collider sharkAttack)
    {
        if (sharkAttack.gameObject.tag == "Player" && _sharkAttack == false)
        {
            iTween.Stop(gameObject);
            RandomDirection();
        }
    }
}
