/*
 * Drives the start and end messages of a run. Start shows "GO!" after one second and clears it a
 * second later. The first trigger with a Finish or Respawn tagged collider starts an ending
 * coroutine. It shows an interstitial ad, then "Good Game !", then returns to the Menu scene.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class hit : MonoBehaviour {
	public   EasyFontTextMesh text;
	public bool end =false;
	public AudioSource  send;
	public AudioSource  scrash;
	public void Start(){
		AdMobAndroid.requestInterstital("YOUR_ADMOB_INTERSTITIAL_UNIT_ID");
		text= GameObject.Find("text").GetComponent<EasyFontTextMesh>();
		StartCoroutine(	wait());
		Debug.Log("crash");
	}
	public IEnumerator wait(){
		yield return new WaitForSeconds(1);
		text.Text = "GO!";
		yield return new WaitForSeconds(1);
		text.Text =string.Empty;
	}
	public IEnumerator ende(){
		yield return new WaitForSeconds(2);
		//ads

		AdMobAndroid.displayInterstital();
		text.Text = "Good Game !";
		yield return new WaitForSeconds(1.5f);
		Application.LoadLevel("Menu");
	}

	//SYSTEM.COLLECTION COROUTINE
	public IEnumerator crash(){
		text.Text = "Crash !";
		yield return new WaitForSeconds(1.5f);
		//ads

		AdMobAndroid.displayInterstital();
		text.Text = "Good Game !";
		yield return new WaitForSeconds(1.5f);
		Application.LoadLevel("Menu");
	}
	public void Update(){
	
	}
	public void OnTriggerEnter(Collider collision){
		Debug.Log("hit");
		// The end flag lets only the first Finish or Respawn contact start an ending; later
		// contacts are ignored.
		if (collision.gameObject.tag == "Finish" && end ==false ) {
			end =true;
			StartCoroutine(	ende());
		}
		if (collision.gameObject.tag == "Respawn"  && end ==false  ) {
			 end =true;
			Debug.Log("crash");
			StartCoroutine(	crash());
		}
	}
}
