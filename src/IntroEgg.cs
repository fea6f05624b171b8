/*
 * Plays the opening: Player control is turned off, then over 11 seconds an explosion and two
 * smokes appear. After that the Simurg is shown, control is given back and this object hides
 * itself.
 */
using UnityEngine;
using System.Collections;

public class IntroEgg : MonoBehaviour {
	public GameObject Simurg;
	public GameObject MainCamera;
	private float simurgSpeedX;
	private float simurgSpeedY;
	public GameObject Explosion;
	public GameObject Smoke1;
	public GameObject Smoke2;
	// Use this for initialization
	void Start () {
		// Disabling Player before the coroutine starts keeps its updates from running during the
		// intro.
		MainCamera.GetComponent<Player>().enabled=false;
		StartCoroutine(GameStarts());
	}
	IEnumerator GameStarts(){
		yield return new WaitForSeconds (3);
		Explosion.SetActive (true);
		yield return new WaitForSeconds(3);
		Smoke1.SetActive (true);
		Smoke2.SetActive (true);
		yield return new WaitForSeconds(5);
		Simurg.SetActive (true);
		MainCamera.GetComponent<Player>().enabled=true;
		// Deactivating is the last step because a deactivated object stops its coroutines.
		gameObject.SetActive (false);
		
	}
	
	
	// Update is called once per frame
	void Update () {
	
	}

	
	
}
