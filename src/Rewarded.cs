using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Rewarded : MonoBehaviour
{
    // Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            // Any left click or tap loads the build-index 1 scene.
            SceneManager.LoadScene(1);
        }
    }
}
