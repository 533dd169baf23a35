/*
 * Plays one randomly chosen clip at a random pitch as soon as it spawns, then destroys itself once
 * the clip's length has passed; with sound effects off it removes itself at once.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class SoundEffect : MonoBehaviour {

	// adjust the default pitch range for each sound effect prefab
	public float maxPitchRange;
	public float minPitchRange;
	public int index; // index to track audio clip selected
	public AudioClip[] clips; // array of clips to choose from


	void Start(){
		if(!PlayerData.SFXOn()){
			Destroy(gameObject);
			return;
		}
		index = Random.Range(0,clips.Length);
		audio.clip = clips[index]; // set the clip to the chosen index
		if(!audio.clip){
			return;
		}
		audio.pitch = Random.Range(minPitchRange,maxPitchRange); // set the pitch for variation
		audio.Play();
		Destroy(gameObject,audio.clip.length); // destroy the sound effect object at the end of its life

	}



}
