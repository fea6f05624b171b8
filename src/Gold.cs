/*
 * Plays a music clip and a narration clip when a trigger object with one of eight names is
 * entered. While x lies in the valley span, each Coin-tagged object touched is hidden and slows
 * the Player. After MaxWeight coins, the scene restarts. The Love trigger restores the Player
 * speeds read at startup.
 */
using UnityEngine;

public class Gold : MonoBehaviour {
	public GameObject MainCamera;
	public float ValleyEnterance;
	public float ValleyExit;
	private bool valleyActivated;
	private float standardSpeedX;
	private float standardSpeedY;
	public int MaxWeight;
	public float DownSpeedX;
	public float DownSpeedY;
	public AudioClip[] audios;
	public AudioClip[] NarativeClipsDizi;
	private AudioSource[] audioSources;
	private int coinWeight =0;
	// Use this for initialization
	void Start () {
		standardSpeedX = MainCamera.GetComponent<Player>().SimurgSpeedX;
		standardSpeedY = MainCamera.GetComponent<Player>().SimurgSpeedY;
		valleyActivated = false;
		// At least two AudioSources are needed on this object, in component order. Index 0 carries
		// narration and index 1 carries the audios clip.
		audioSources = gameObject.GetComponents<AudioSource> ();
		// Both sources are stopped so that nothing plays until the first named trigger.
		audioSources [0].Stop ();
		audioSources [1].Stop ();
	}
	
	// Update is called once per frame
	void Update () {
		if(valleyActivated==false){
			if(transform.position.x >= ValleyEnterance){
				valleyActivated = true;
				
			}

		}
		
		
		if(valleyActivated==true){
			if(transform.position.x >= ValleyExit){
				valleyActivated = false;
			}

		}
			
	}

	void OnTriggerEnter(Collider other){
		if(other.gameObject.name=="Intro"){
			
			// The names map to the audios entries out of order, while narration follows
			// NarativeClipsDizi 0 to 7, so both arrays need at least eight entries. Each Play
			// restarts its source, cutting off whatever that source was playing.
			audioSources[1].clip = audios[7];
			audioSources[1].Play();
			
			audioSources[0].clip = NarativeClipsDizi[0];
			audioSources[0].Play ();
			
		}
		if(other.gameObject.name=="Desire"){
			
			audioSources[1].clip = audios[0];
			audioSources[1].Play();
			
			audioSources[0].clip = NarativeClipsDizi[1];
			audioSources[0].Play ();
			
		}
		if(other.gameObject.name=="Love"){
			
			audioSources[1].clip = audios[4];
			audioSources[1].Play();
			
			audioSources[0].clip = NarativeClipsDizi[2];
			audioSources[0].Play ();
			
			// Restoring here undoes the per-coin slowdown applied below.
			MainCamera.GetComponent<Player>().SimurgSpeedX = standardSpeedX;
			MainCamera.GetComponent<Player>().SimurgSpeedY = standardSpeedY;
			
		}
		if(other.gameObject.name=="Knowledge"){
			
			audioSources[1].clip = audios[2];
			audioSources[1].Play();
			
			audioSources[0].clip = NarativeClipsDizi[3];
			audioSources[0].Play ();
			
		}
		if(other.gameObject.name=="Detachment"){
			
			audioSources[1].clip = audios[1];
			audioSources[1].Play();
			
			audioSources[0].clip = NarativeClipsDizi[4];
			audioSources[0].Play ();
			
		}
		if(other.gameObject.name=="Lonely"){
			
			audioSources[1].clip = audios[3];
			audioSources[1].Play();
			
			audioSources[0].clip = NarativeClipsDizi[5];
			audioSources[0].Play ();
			
		}
		if(other.gameObject.name=="Wonderment"){
			
			audioSources[1].clip = audios[6];
			audioSources[1].Play();
			
			audioSources[0].clip = NarativeClipsDizi[6];
			audioSources[0].Play ();
			
		}
		if(other.gameObject.name=="Nothing"){
			
			audioSources[1].clip = audios[5];
			audioSources[1].Play();
			
			audioSources[0].clip = NarativeClipsDizi[7];
			audioSources[0].Play ();
			
		}
		if(valleyActivated==true){
			// Coins touched outside the valley span are ignored and stay active.
			if(other.gameObject.tag.Equals("Coin")){
				other.gameObject.SetActive(false);
				coinWeight++;
				// For example, with startup speed 4, DownSpeedX 0.5 and MaxWeight 3, the second
				// coin leaves the speed at 3 and the third coin restarts the scene.
				MainCamera.GetComponent<Player>().SimurgSpeedX -= DownSpeedX;
				MainCamera.GetComponent<Player>().SimurgSpeedY -= DownSpeedY;
				if(coinWeight>=MaxWeight){
					Application.LoadLevel(Application.loadedLevel);
				}
			}
			
			
		}
		
	}
}
