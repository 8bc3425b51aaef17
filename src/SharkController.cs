using UnityEngine;

/// <summary>
/// The player's shark: swims toward the side of the joystick that is held, keeps off the ground,
/// and bites the fish that EatFishEffect reports.
/// </summary>
public class SharkController : MonoBehaviour
{
    public GUITexture _joystick;
    public float _speed;
    public int _fishPoints;
    public GameObject _bloodEffect;

    private bool _onGround;

    void Update()
    {
        Rect _stick = _joystick.GetScreenRect();
        if (Input.GetMouseButton(0) && _stick.Contains(Input.mousePosition) && !StaticVariables._sharkDead)
        {
            Vector3 _direction = new Vector3(Input.mousePosition.x - (_stick.x + _stick.width / 2),
                Input.mousePosition.y - (_stick.y + _stick.height / 2), 0).normalized;
            // On the ground it may swim along or up, but not down.
            if (_onGround && _direction.y < 0)
            {
                _direction.y = 0;
            }
            transform.position += _direction * _speed * Time.deltaTime;
        }
    }

    public void GroundCollision()
    {
        _onGround = true;
    }

    public void GroundCollisonExit()
    {
        _onGround = false;
    }

    public void KillFishEffect(GameObject _fish)
    {
        _bloodEffect.SetActive(true);
        GameManagerUW._gameMgrUW.ScoreCount(_fishPoints, _fish);
    }

    public void StopKillFish()
    {
        _bloodEffect.SetActive(false);
    }

    public void PushEffect()
    {
        iTween.MoveAdd(gameObject, iTween.Hash("x", -2, "time", 0.5f, "easetype", iTween.EaseType.easeOutSine));
    }
}
