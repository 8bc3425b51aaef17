using UnityEngine;

/// <summary>
/// Parent of the level map's UI.
/// </summary>
public class UIparent : MonoBehaviour
{
    public Vector3 _inViewPosi;

    public void MoveInGUI()
    {
        iTween.MoveTo(gameObject, iTween.Hash("x", _inViewPosi.x, "y", _inViewPosi.y, "z", _inViewPosi.z,
            "time", 1, "easetype", iTween.EaseType.easeOutSine));
    }
}
