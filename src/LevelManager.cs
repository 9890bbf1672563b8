using UnityEngine;

public class LevelManager : MonoBehaviour
{
    public static LevelManager Instance { set; get; }
    public int currentLevel;
    public int menuFocus;

    private void Awake()
    {
        // Kept across scene loads, and each Awake points Instance at this copy.
        DontDestroyOnLoad(gameObject);
        Instance = this;
    }
}
