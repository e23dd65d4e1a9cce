// A small working replacement for the iTween tween plug-in, not the plug-in itself: written from
// the calls this project makes, on the Unity stand-in.
using System;
using System.Collections;
using System.Linq;
using UnityEngine;
using N = System.Numerics;

public class iTween : MonoBehaviour
{
    private static readonly Random Random = new Random();
    private Vector3 amount;
    private Vector3 start;
    private float time;
    private float elapsed;
    private bool isLocal;
    private GameObject onCompleteTarget;
    private string onComplete;

    public static Hashtable Hash(params object[] args)
    {
        Hashtable hashtable = new Hashtable();
        for (int i = 0; i < args.Length; i += 2)
        {
            hashtable[args[i]] = args[i + 1];
        }
        return hashtable;
    }

    /// <summary>
    /// Takes the object the fraction Time.deltaTime / time of its way toward "position".
    /// </summary>
    public static void MoveUpdate(GameObject target, Hashtable args)
    {
        Transform transform = target.transform;
        transform.position = new Vector3(N.Vector3.Lerp(transform.position.Numerics, ((Vector3)args["position"]).Numerics, Fraction((float)args["time"])));
    }

    public static void LookUpdate(GameObject target, Vector3 looktarget, float time)
    {
        Turn(target.transform, Quaternion.LookRotation(looktarget - target.transform.position), time);
    }

    public static void RotateUpdate(GameObject target, Vector3 rotation, float time)
    {
        Turn(target.transform, Quaternion.Euler(rotation), time);
    }

    /// <summary>
    /// Shakes the object's position by random offsets within +-"amount" for "time" seconds, then
    /// puts it back and sends "oncomplete" to "oncompletetarget".
    /// </summary>
    public static void ShakePosition(GameObject target, Hashtable args)
    {
        iTween tween = target.AddComponent<iTween>();
        tween.amount = (Vector3)args["amount"];
        tween.time = (float)args["time"];
        tween.isLocal = (bool)args["islocal"];
        tween.start = tween.isLocal ? target.transform.localPosition : target.transform.position;
        tween.onCompleteTarget = (GameObject)args["oncompletetarget"];
        tween.onComplete = (string)args["oncomplete"];
    }

    /// <summary>
    /// Ends the object's running tweens at once, without their oncomplete.
    /// </summary>
    public static void Stop(GameObject target)
    {
        target.Components.OfType<iTween>().ToList().ForEach(Destroy);
    }

    private static float Fraction(float time) => time <= Time.deltaTime ? 1f : Time.deltaTime / time;

    private static void Turn(Transform transform, Quaternion rotation, float time)
    {
        transform.rotation = new Quaternion(N.Quaternion.Slerp(transform.rotation.Numerics, rotation.Numerics, Fraction(time)));
    }

    private static float Offset(float amount) => (float)(Random.NextDouble() * 2.0 - 1.0) * amount;

    private void Update()
    {
        this.elapsed += Time.deltaTime;
        bool done = this.elapsed >= this.time;
        Vector3 offset = done ? Vector3.zero : new Vector3(Offset(this.amount.x), Offset(this.amount.y), Offset(this.amount.z));
        if (this.isLocal)
        {
            this.transform.localPosition = this.start + offset;
        }
        else
        {
            this.transform.position = this.start + offset;
        }
        if (done)
        {
            Destroy(this);
            this.onCompleteTarget.SendMessage(this.onComplete);
        }
    }
}
