using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

// The start: does the engine's part on the stand-in in stubs/. It builds the objects that each scene
// would hold, with the game's own classes, plays frames and prints what the scripts do.
public static class Program
{
    public static void Main()
    {
        Engine.Play();
        CanvasGroup fade = new GameObject("Fade").AddComponent<CanvasGroup>();
        new GameObject("Preloader").AddComponent<Preloader>();
        LevelManager levelManager = new GameObject("LevelManager").AddComponent<LevelManager>();
        while (SceneManager.GetActiveScene().name != "Home")
        {
            Engine.Frame(0.1f);
            Print("alpha " + fade.alpha.ToString("0.00"));
        }
        Print("Home loaded");

        new GameObject("Rewarded").AddComponent<Rewarded>();
        Engine.Frame(0.1f, 1);
        Print("right click, active scene: build index " + SceneManager.GetActiveScene().buildIndex);
        Engine.Frame(0.1f, 0);
        Print("left click, active scene: build index " + SceneManager.GetActiveScene().buildIndex);

        Game();
        Transform[] tiles = { Tile(0f).transform, Tile(20f).transform };
        PlayGame(65f, tiles);
        GameController.instance.gameOver = true;
        Print(PlayGame(3f, tiles) == 0 ? "game over: nothing more spawned" : "game over, yet objects spawned");
        Print("LevelManager.Instance is the splash's LevelManager: " + (LevelManager.Instance == levelManager));
    }

    // A GameController, and a PoolingObjects whose prefabs are named placeholders.
    public static PoolingObjects Game()
    {
        new GameObject("GameController").AddComponent<GameController>();
        PoolingObjects pool = new GameObject("PoolingObjects").AddComponent<PoolingObjects>();
        pool.columnPrefab = new GameObject("Column");
        pool.glidingColumnPrefab = new GameObject("GlidingColumn");
        pool.doubleColumnPrefab = new GameObject("DoubleColumn");
        pool.doubleGlidingColumnPrefab = new GameObject("DoubleGlidingColumn");
        pool.triplePrefab = new GameObject("Triple");
        pool.increasingDoublePrefab = new GameObject("IncreasingDouble");
        pool.increasingtriplePrefab = new GameObject("IncreasingTriple");
        pool.coinPrefab = new GameObject("Coin");
        return pool;
    }

    // A ground tile 20 wide, at x.
    public static GameObject Tile(float x)
    {
        GameObject tile = new GameObject("Ground");
        tile.AddComponent<BoxCollider2D>().size = new Vector2(20f, 1f);
        tile.AddComponent<Repositioning>();
        tile.transform.position = new Vector2(x, 0f);
        return tile;
    }

    // Plays 0.1 s frames, moving the tiles left first as the engine's physics would, and prints what
    // enters the scene and each tile that moves back right. Returns how many objects entered.
    static int PlayGame(float seconds, Transform[] tiles)
    {
        int entered = 0;
        for (float end = Time.timeSinceLevelLoad + seconds; Time.timeSinceLevelLoad < end;)
        {
            GameObject[] before = Object.FindObjectsOfType<GameObject>();
            foreach (Transform tile in tiles)
            {
                tile.position = new Vector2(tile.position.x + GameController.instance.scrollVelocity * 0.1f, 0f);
            }
            float[] scrolled = tiles.Select(t => t.position.x).ToArray();
            Engine.Frame(0.1f);
            foreach (GameObject g in Object.FindObjectsOfType<GameObject>().Except(before))
            {
                Print(g.name + " at " + g.transform.position.x.ToString("0.00") + ", " + g.transform.position.y.ToString("0.00"));
                entered++;
            }
            for (int i = 0; i < tiles.Length; i++)
            {
                if (tiles[i].position.x > scrolled[i])
                {
                    Print("ground tile moved back right to " + tiles[i].position.x.ToString("0.00"));
                }
            }
        }
        return entered;
    }

    static void Print(string what)
    {
        System.Console.WriteLine(Time.time.ToString("0.0") + " s: " + what);
    }
}
