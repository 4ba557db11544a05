// Replacement for the iTween plug-in: only Hash and MoveTo, a straight move in scaled time that sends oncomplete at the end.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    Hashtable args;

    public static Hashtable Hash(params object[] args)
    {
        Hashtable table = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
        return table;
    }

    public static void MoveTo(GameObject target, Hashtable args)
    {
        target.AddComponent<iTween>().args = args;
    }

    void Start()
    {
        StartCoroutine(Move());
    }

    IEnumerator Move()
    {
        bool local = args.ContainsKey("islocal") && (bool)args["islocal"];
        float time = Convert.ToSingle(args["time"]);
        Vector3 from = local ? transform.localPosition : transform.position;
        Vector3 to = (Vector3)args["position"];
        for (float t = 0; t < time; )
        {
            yield return null;
            t += Time.deltaTime;
            // Motion is a straight Lerp here, while iTween's default ease type is easeOutExpo.
            Vector3 at = Vector3.Lerp(from, to, t / time);
            if (local) transform.localPosition = at;
            else transform.position = at;
        }
        Destroy(this);
        if (args.ContainsKey("oncomplete"))
        {
            GameObject target = args.ContainsKey("oncompletetarget") ? (GameObject)args["oncompletetarget"] : gameObject;
            target.SendMessage((string)args["oncomplete"]);
        }
    }
}
