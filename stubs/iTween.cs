// Stand-in for the iTween plug-in: MoveTo puts the target at x, y, z once delay plus time have
// passed on the game clock, with no easing curve.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {
	public static Hashtable Hash(params object[] args) {
		Hashtable hash = new Hashtable();
		for (int i = 0; i < args.Length; i += 2) hash[args[i]] = args[i + 1];
		return hash;
	}
	public static void MoveTo(GameObject target, Hashtable args) {
		target.AddComponent<iTween>().StartCoroutine(Move(target, args));
	}
	static IEnumerator Move(GameObject target, Hashtable args) {
		yield return new WaitForSeconds(Convert.ToSingle(args["delay"]) + Convert.ToSingle(args["time"]));
		target.transform.position = new Vector3(Convert.ToSingle(args["x"]), Convert.ToSingle(args["y"]), Convert.ToSingle(args["z"]));
	}
}
