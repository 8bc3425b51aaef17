using UnityEngine;

/// <summary>
/// Shows a lock mark on each island that is still locked.
/// </summary>
public class HideWhenUnlocked : MonoBehaviour
{
    // Lock marks of islands 2 to 5, in order.
    public GameObject[] _lockMarks;

    public void UnlockCheck()
    {
        for (int i = 0; i < _lockMarks.Length; i++)
        {
            // Island N opens at an unlocked count of N or more, as CamLevelSelection checks.
            _lockMarks[i].SetActive(PlayerPrefs.GetInt(SharkGameEnum._islandUnlocked) < i + 2);
        }
    }
}
