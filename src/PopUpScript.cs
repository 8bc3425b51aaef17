using UnityEngine;

/// <summary>
/// The revive popup. Its buttons are wired to GameManagerUW: the video to VideoSuccesGiveLife,
/// "no" to Call_LFRejectedVideo.
/// </summary>
public class PopUpScript : MonoBehaviour
{
    public static PopUpScript myScript;

    public GameObject _popUpPanel;

    void Awake()
    {
        myScript = this;
        _popUpPanel.SetActive(false);
    }

    public void PopUpTime_In()
    {
        _popUpPanel.SetActive(true);
        StaticVariables.popUpEnabled = true;
    }

    public void PopUp_Out()
    {
        _popUpPanel.SetActive(false);
        StaticVariables.popUpEnabled = false;
    }
}
