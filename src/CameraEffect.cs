/*
 * Eases the camera toward whichever of three anchor transforms is current; menu buttons switch the
 * anchor through the static _camPathControl set in Start.
 */
using UnityEngine;

public class CameraEffect : MonoBehaviour
{
    public static CameraEffect _camPathControl;
    public Transform _initialPosi;
    public Transform _storePosi;
    public Transform _themePosi;
    public Transform _targetPosi;

    void Start()
    { 
        Time.timeScale = 1; 
        _targetPosi = _initialPosi;
        _camPathControl = this;
    }

	
	void Update ()
    {
        // Each frame covers a deltaTime fraction of the remaining gap, about 1/60 at 60 fps, so
        // motion slows near the target and never lands exactly.
        transform.position = Vector3.Lerp(transform.position, _targetPosi.position, Time.deltaTime * 1f);
	}

    public void GoToStore()
    {
        _targetPosi = _storePosi;
    }
    public void GoToTheme()
    {
        _targetPosi = _themePosi;
    }

    public void GoToMenuFromTheme()
    {
        _targetPosi = _initialPosi;
    }
    public void GoToMenuFromStore()
    {
        _targetPosi = _initialPosi;
    }
}
