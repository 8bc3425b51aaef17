/*
 * Passes ground contact from this trigger to SharkController: entering or staying in a
 * Ground-tagged collider calls GroundCollision, and leaving it calls GroundCollisonExit.
 */
using UnityEngine;

public class GroundDetection : MonoBehaviour 
{
	//CallScripts
	public SharkController _sharkScript;
	
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	void OnTriggerEnter(Collider _hitGround)
	{
		if (_hitGround.gameObject.tag == "Ground")
        {
            print("hit ground");
            _sharkScript.GroundCollision ();
		}

	}
	/// <summary>
	/// Stay repeats GroundCollision on every physics step while contact lasts, not only on entry.
	/// </summary>
	void OnTriggerStay(Collider _hitGround)
	{
		if (_hitGround.gameObject.tag == "Ground")
        {
            print("hit ground");
            _sharkScript.GroundCollision();
		}
	}

	void OnTriggerExit(Collider _hitGroundExit)
	{
		if (_hitGroundExit.gameObject.tag == "Ground")
        {
            print("exit ground");
            _sharkScript.GroundCollisonExit();
		}

	}
}
