/*
 * Swaps _target's GUITexture through the _loading textures, one every delay seconds, in a
 * coroutine. With loopAnim the sequence starts in Start and restarts after the last frame.
 * Otherwise it runs once, when SplashNow is called, after first centring this object's GUITexture
 * on its position.
 */
using UnityEngine;
using System.Collections;

public class GuiTextureAnimation : MonoBehaviour 
{
	//GameObject holder
	public GameObject _target;
	public bool loopAnim = false;

	public Texture[] _loading;
	public float delay = 0.1f;
	// Use this for initialization
	void Start () 
	{
		if (loopAnim == true)
		{
			SplashNow();
		}
	}

	 public void SplashNow()
	 {
		if (loopAnim == false)
		{
			Rect grect= GetComponent<GUITexture>().pixelInset;
			grect.x = - (grect.width / 2);
			grect.y = - (grect.height / 2);
			GetComponent<GUITexture>().pixelInset = grect;
		}

		StartCoroutine("ChangeTexture");
   }


	private IEnumerator ChangeTexture() 
	{
	    for (var i = 0; i < _loading.Length; i++)
		{
			_target.GetComponent<GUITexture>().texture = _loading[i]; 
			yield return new WaitForSeconds(delay);
	    }

		if (loopAnim == true)
		{
			StartCoroutine("ChangeTexture");
		}
	}
}
