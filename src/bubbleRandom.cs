/*
 * Every five seconds, starting after one, schedules one burst from each of two emitters at
 * independent random delays.
 */
using UnityEngine;

public class bubbleRandom : MonoBehaviour
{

    public GameObject[] _bubbleEffect;
    private float _timerEffect1;
    private float _timerEffect2;
    public ParticleEmitter _bubble1;
    public ParticleEmitter _bubble2;
	
	void Start()
    {
        InvokeRepeating("RandomParticles", 1f, 5f);
        // Emitters come from _bubbleEffect entries 0 and 1, replacing inspector values.
        _bubble1 = _bubbleEffect[0].GetComponent<ParticleEmitter>();
        _bubble2 = _bubbleEffect[1].GetComponent<ParticleEmitter>();
	}
	
	
	void Update ()
    {
	
	}

    void RandomParticles()
    {
        // Whole-second delays of 0 to 9 can exceed the five-second period, so rounds overlap.
        _timerEffect1 = Random.Range(0, 10);
        _timerEffect2 = Random.Range(0, 10);
        Invoke("BubbleOne", _timerEffect1);
        Invoke("BubbleTwo", _timerEffect2);
    }

    void BubbleOne()
    {
        _bubble1.Emit();
    }
    void BubbleTwo()
    {
        _bubble2.Emit();
    }
}
