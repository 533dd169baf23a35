using UnityEngine;

public class JetFighter : MonoBehaviour {

    public float speedPercent;
    public GameObject jetSound;
    private GameObject jetSoundInstance;

    void Update()
    {
        //Move left
        transform.position += Vector3.left * speedPercent * Time.deltaTime;

        //Play jet sound on screen (once)
        CheckOnScreen();
    }

    private void CheckOnScreen()
    {
        Vector3 pos = Camera.main.WorldToScreenPoint(transform.position);
        //If fighter has entered the screen, spawn jet sound
        if (pos.x < Screen.width && jetSoundInstance == null)
            jetSoundInstance = Instantiate(jetSound) as GameObject;

        //Kill after 1 sec
        if (pos.x < 0)
            Destroy(this.gameObject, 1f);
    }
}
