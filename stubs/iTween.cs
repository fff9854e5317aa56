// Stand-in for iTween, a third-party tweening script: RotateAdd turns the target's local z angle by
// "z" degrees over "time" seconds, linearly, then sends "oncomplete" to "oncompletetarget".
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {
    public enum EaseType { linear }

    Hashtable args;
    float elapsed;

    public static Hashtable Hash(params object[] args) {
        Hashtable hash = new Hashtable();
        for (int i = 0; i < args.Length; i += 2) hash[args[i]] = args[i + 1];
        return hash;
    }

    public static void RotateAdd(GameObject target, Hashtable args) {
        target.AddComponent<iTween>().args = args;
    }

    void Update() {
        float time = (float)args["time"];
        float step = Math.Min(Time.deltaTime, time - elapsed);
        elapsed += step;
        transform.localEulerAngles += new Vector3(0, 0, (float)args["z"] * step / time);
        if (elapsed < time) return;
        Destroy(this);
        ((GameObject)args["oncompletetarget"]).SendMessage((string)args["oncomplete"], null);
    }
}
