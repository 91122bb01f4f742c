using UnityEngine;

public class MusicPlayer : MonoBehaviour {

	//an array which holds multiple audio clips
	public AudioClip[] music;
	//the audio source which we will be playing music from
	public AudioSource musicPlayer;
	
	void Start () {
		//creates the audio source
		musicPlayer = gameObject.AddComponent<AudioSource>();
		//sets a random audio clip into the audio source clip parameter from the music array
		musicPlayer.clip = music[Random.Range(0, music.Length)];
		//set so the clip doesnt play on an loop period
		musicPlayer.loop = false;
		if (PlayerPrefs.GetInt ("music", 1) == 1) {
			//volume to full
			musicPlayer.volume = 1;
		}else{
			//turn it off
			musicPlayer.volume = 0;
		}
		
		//play the clip
		musicPlayer.Play();
	}
	
	void Update () {
		//if the clip is no longer playing
		if(!musicPlayer.isPlaying){
			//set a new random clip into the player
			musicPlayer.clip = music[Random.Range(0, music.Length)];
			//play the clip
			musicPlayer.Play();
		}
	}
}
