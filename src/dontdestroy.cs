/*
 * Keeps its GameObject alive across scene loads by flagging it in Awake.
 */
using UnityEngine;

[System.Serializable]
public class dontdestroy : MonoBehaviour {
	public void Awake (){

		DontDestroyOnLoad (gameObject);
}
}
