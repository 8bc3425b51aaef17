using UnityEngine;

/// <summary>
/// Hurts the player's shark that touches the mine.
/// </summary>
public class WaterMine : MonoBehaviour
{
    public float _damage;

    void OnTriggerEnter(Collider _hitMine)
    {
        if (_hitMine.gameObject.tag == "Player")
        {
            GameManagerUW._gameMgrUW.WaterMineDamage(_damage);
        }
    }
}
