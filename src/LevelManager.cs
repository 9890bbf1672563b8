using UnityEngine;

public class LevelManager : MonoBehaviour
{
    public static LevelManager Instance { set; get; }
    public int currentLevel;
    public int menuFocus;

    private void Awake()
    {
        // The first copy is kept across scene loads; a later copy is destroyed.
        if (Instance != null)
        {
            Destroy(gameObject);
            return;
        }
        DontDestroyOnLoad(gameObject);
        Instance = this;
    }
}
