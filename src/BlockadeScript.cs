/*
 * Bobs the object 0.5 units up and back, linearly, one second each way, forever.
 */
using UnityEngine;

public class BlockadeScript : MonoBehaviour
{
    void Start()
    {
        iTween.MoveAdd(this.gameObject, iTween.Hash("y", 0.5,
            "time", 1, "easeType", iTween.EaseType.linear,
            "looptype", iTween.LoopType.pingPong));

    }

    void Update()
    {
    }
}
