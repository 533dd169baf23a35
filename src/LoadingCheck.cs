/*
 * Keeps one object alive across scene loads and turns the loading object on while a level is
 * loading.
 */
using UnityEngine;

public class LoadingCheck : MonoBehaviour
{
    private static GameObject instance;
    public GameObject loading;

    // Use this for initialization
    void Start()
    {
        DontDestroyOnLoad(gameObject);

        // A copy that arrives with a reloaded scene finds the first instance already stored and
        // destroys itself.
        if (instance == null)
            instance = gameObject;
        else if (instance != gameObject)
            Destroy(gameObject);
    }

    // Update is called once per frame
    void Update()
    {

        if (Application.isLoadingLevel)
            loading.SetActive(true);
        else
            loading.SetActive(false);
    }

}
