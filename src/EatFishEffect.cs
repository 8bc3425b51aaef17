/*
 * Acts as a trigger that, when a visible SmallFish enters, gives 30 health through GameManagerUW
 * and starts the shark's kill effect; 2 s after any SmallFish leaves, it asks SharkController to
 * stop that effect.
 */
using UnityEngine;

public class EatFishEffect : MonoBehaviour 
{
	//Call dependant scripts
	public SharkController _sharkCall;
	private GameObject _fishEat;

	void Start () 
	{
	
	}

	void Update () 
	{
	
	}

	void OnTriggerEnter(Collider _eatFish)	
	{
        if (_eatFish.gameObject.tag == "SmallFish" && _eatFish.gameObject.GetComponent<SkinnedMeshRenderer>().enabled == true)
        {
            GameManagerUW._gameMgrUW.FishEaten(30);
            _sharkCall.KillFishEffect(_eatFish.gameObject);
        }
	}

	void OnTriggerExit(Collider _eatFish)
	{
		if (_eatFish.gameObject.tag == "SmallFish") 
		{
			_fishEat = _eatFish.gameObject;
			Invoke ("Bleeding", 2);
		}
	}

	void Bleeding()
	{
		_sharkCall.StopKillFish();
	}

	void EatingFish()
	{

	}
}
