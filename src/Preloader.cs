using UnityEngine;
using UnityEngine.SceneManagement;

public class Preloader : MonoBehaviour
{
    CanvasGroup fadeGroup;
    float loadTime;
    float minimumLogoTime = 1.5f;

    //When the game loads... 
    void Start()
    {
        //Find the CanvasGroup 
        fadeGroup = FindObjectOfType<CanvasGroup>();
        //Set the alpha to completely opaque
        fadeGroup.alpha = 1;

        //If we haven't reached the minimum logo time yet...
        if (Time.time < minimumLogoTime)
        {
            loadTime = minimumLogoTime;
        }
        else
        {
            loadTime = Time.time;
        }

    }
    // Update is called once per frame
    void Update()
    {
        //if we haven't reached the minimum logo time yet...
        if (Time.time < minimumLogoTime)
        {
            // Alpha falls from 1 to 0 during the first second of play.
            fadeGroup.alpha = 1 - Time.time;
        }

        //if it's past the minumum logo time
        if (Time.time > minimumLogoTime && loadTime != 0)
        {
            // From 1.5 s alpha climbs back, reaching 1 at 2.5 s, when Home loads.
            fadeGroup.alpha = Time.time - minimumLogoTime;


            if (fadeGroup.alpha >= 1)
            {
                SceneManager.LoadScene("Home");
            }
        }
    }
}
