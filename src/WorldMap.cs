using UnityEngine;

public class WorldMap : MonoBehaviour
{
    public MainMenu menu;
    // Use this for initialization
    void Start()
    {
        PlayerData.SetUpLevels();
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetButton("Quit"))
        {
            gameObject.SetActive(false);
        }
    }

    void OnDisable()
    {
        if (menu)
            menu.enabled = true;
    }
}
