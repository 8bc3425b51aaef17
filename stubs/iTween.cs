// Stand-in for the iTween tween library: a small working replacement with only the calls the game
// makes, written from them. Each tween is a component on the object it moves, stepped by that
// object's Update like any script.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Random = UnityEngine.Random;

public class iTween : MonoBehaviour
{
    public enum EaseType { linear, easeInOutSine, easeOutSine, easeInOutElastic }
    public enum LoopType { pingPong }

    Hashtable _args;
    string _method;
    int _property; // 0 position, 1 euler angles, 2 scale
    bool _local, _begun;
    Func<Vector3, Vector3> _end;
    Vector3 _from, _to;
    Vector3[] _path;
    float _delay, _time, _elapsed, _length;

    /// <summary>Keys are matched without regard to case.</summary>
    public static Hashtable Hash(params object[] args)
    {
        Hashtable hash = new Hashtable(StringComparer.OrdinalIgnoreCase);
        // An odd number of arguments throws here; iTween's Hash logs an error and returns null.
        for (int i = 0; i < args.Length; i += 2)
        {
            hash[args[i]] = args[i + 1];
        }
        return hash;
    }

    public static void MoveTo(GameObject target, Hashtable args) => Launch(target, args, "MoveTo", 0, from => args.Contains("path") ? ((Vector3[])args["path"]).Last() : Axes(args, from));
    public static void MoveAdd(GameObject target, Hashtable args) => Launch(target, args, "MoveAdd", 0, from => from + Axes(args, new Vector3()));
    public static void RotateTo(GameObject target, Hashtable args) => Launch(target, args, "RotateTo", 1, from => Axes(args, from));
    public static void RotateAdd(GameObject target, Hashtable args) => Launch(target, args, "RotateAdd", 1, from => from + Axes(args, new Vector3()));
    public static void ScaleTo(GameObject target, Hashtable args) => Launch(target, args, "ScaleTo", 2, from => Axes(args, from));
    public static void ShakePosition(GameObject target, Hashtable args) => Launch(target, args, "ShakePosition", 0, from => Axes(args, new Vector3()));
    public static void ShakeRotation(GameObject target, Hashtable args) => Launch(target, args, "ShakeRotation", 1, from => Axes(args, new Vector3()));

    /// <summary>Turns to face "looktarget".</summary>
    public static void LookTo(GameObject target, Hashtable args) => Launch(target, args, "LookTo", 1, from =>
    {
        Vector3 look = ((Vector3)args["looktarget"] - target.transform.position).normalized;
        return new Vector3((float)(-Math.Asin(look.y) * 180 / Math.PI), (float)(Math.Atan2(look.x, look.z) * 180 / Math.PI), 0);
    });

    public static void Stop(GameObject target)
    {
        foreach (iTween tween in target.GetComponents<iTween>())
        {
            tween.Remove();
        }
    }

    static Vector3 Axes(Hashtable args, Vector3 kept) => new Vector3(
        args.Contains("x") ? Convert.ToSingle(args["x"]) : kept.x,
        args.Contains("y") ? Convert.ToSingle(args["y"]) : kept.y,
        args.Contains("z") ? Convert.ToSingle(args["z"]) : kept.z);

    /// <summary>A new tween takes the place of one of the same kind running on that object.</summary>
    static void Launch(GameObject target, Hashtable args, string method, int property, Func<Vector3, Vector3> end)
    {
        foreach (iTween old in target.GetComponents<iTween>().Where(t => t._method == method))
        {
            old.Remove();
        }
        iTween tween = target.AddComponent<iTween>();
        tween._args = args;
        tween._method = method;
        tween._property = property;
        tween._end = end;
        tween._local = args["islocal"] is bool local && local;
        tween._delay = args.Contains("delay") ? Convert.ToSingle(args["delay"]) : 0;
        tween._time = args.Contains("time") ? Convert.ToSingle(args["time"]) : 1;
        tween.Step(0);
    }

    void Remove()
    {
        enabled = false;
        gameObject.RemoveComponent(this);
    }

    Vector3 Value
    {
        get => _property == 2 ? transform.localScale : _property == 1 ? (_local ? transform.localEulerAngles : transform.eulerAngles) : _local ? transform.localPosition : transform.position;
        set
        {
            if (_property == 2) transform.localScale = value;
            else if (_property == 1 && _local) transform.localEulerAngles = value;
            else if (_property == 1) transform.eulerAngles = value;
            else if (_local) transform.localPosition = value;
            else transform.position = value;
        }
    }

    bool Shake => _method.StartsWith("Shake");

    /// <summary>Takes the start when the delay is over; turns take the short way round.</summary>
    void Begin()
    {
        _begun = true;
        _from = Value;
        _to = _end(_from);
        if (_property == 1 && !Shake && !_method.EndsWith("Add"))
        {
            _to = _from + new Vector3(Turn(_to.x - _from.x), Turn(_to.y - _from.y), Turn(_to.z - _from.z));
        }
        if (_args.Contains("path"))
        {
            _path = new[] { _from }.Concat((Vector3[])_args["path"]).ToArray();
        }
        _length = _path == null ? (_to - _from).magnitude : Enumerable.Range(1, _path.Length - 1).Sum(i => (_path[i] - _path[i - 1]).magnitude);
        if (_args.Contains("speed"))
        {
            _time = _length / Convert.ToSingle(_args["speed"]);
        }
    }

    static float Turn(float degrees) => ((degrees % 360) + 540) % 360 - 180;

    void Update() => Step(_args["ignoretimescale"] is bool unscaled && unscaled ? Time.unscaledDeltaTime : Time.deltaTime);

    void Step(float delta)
    {
        _delay -= delta;
        if (_delay > 0) return;
        if (_begun) _elapsed += delta;
        else Begin();
        bool loop = _args.Contains("looptype");
        float p = _time > 0 ? _elapsed / _time : 1;
        p = loop ? 1 - Math.Abs(1 - p % 2) : Math.Min(p, 1);
        float eased = Ease(p);
        if (Shake)
        {
            Vector3 shake = new Vector3(_to.x * Random.Range(-1f, 1f), _to.y * Random.Range(-1f, 1f), _to.z * Random.Range(-1f, 1f));
            Value = p >= 1 ? _from : _from + shake * (1 - eased);
        }
        else
        {
            Value = _path != null ? PathPoint(eased * _length) : _from + (_to - _from) * eased;
        }
        if (!loop && p >= 1)
        {
            Remove();
            if (_args.Contains("oncomplete"))
            {
                (_args["oncompletetarget"] as GameObject ?? gameObject).SendMessage((string)_args["oncomplete"]);
            }
        }
    }

    Vector3 PathPoint(float distance)
    {
        for (int i = 1; i < _path.Length; i++)
        {
            float segment = (_path[i] - _path[i - 1]).magnitude;
            if (distance <= segment || i == _path.Length - 1)
            {
                return Vector3.Lerp(_path[i - 1], _path[i], segment > 0 ? distance / segment : 1);
            }
            distance -= segment;
        }
        return _path[0];
    }

    float Ease(float p)
    {
        double wave = Math.Sin((20 * p - 11.125) * 2 * Math.PI / 4.5) / 2;
        switch (_args["easetype"])
        {
            case EaseType.easeInOutSine:
                return (float)(1 - Math.Cos(Math.PI * p)) / 2;
            case EaseType.easeOutSine:
                return (float)Math.Sin(Math.PI * p / 2);
            case EaseType.easeInOutElastic:
                return p <= 0 || p >= 1 ? p : (float)(p < 0.5 ? -Math.Pow(2, 20 * p - 10) * wave : Math.Pow(2, 10 - 20 * p) * wave + 1);
            // With no easetype the tween is linear here; iTween's default ease is easeOutExpo.
            default:
                return p;
        }
    }
}

/// <summary>A named path of nodes in the scene, for MoveTo's "path".</summary>
public class iTweenPath : MonoBehaviour
{
    public string pathName;
    public List<Vector3> nodes = new List<Vector3>();

    /// <summary>
    /// A name with no path throws here; the iTween path editor's GetPath matches names without
    /// regard to case and, for a missing one, logs and returns null.
    /// </summary>
    public static Vector3[] GetPath(string requestedName) => GameObject.all.SelectMany(o => o.GetComponents<iTweenPath>()).First(p => p.pathName == requestedName).nodes.ToArray();
}
