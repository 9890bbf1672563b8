using UnityEngine;

public class GameController : MonoBehaviour
{
    public static GameController instance;
    // Negative, since the ground scrolls left.
    public float scrollVelocity = -1.5f;
    public bool gameOver = false;

    private void Awake()
    {
        // PoolingObjects reads the scroll and game over through this copy.
        instance = this;
    }
}
