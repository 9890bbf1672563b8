using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine's state is static, so every test is in this one class and starts from a fresh play.
public class GameTests
{
    public GameTests()
    {
        Engine.Play();
        // Engine.Play empties the scene but leaves this static alone, so without this a
        // LevelManager from an earlier test would still be the Instance.
        LevelManager.Instance = null;
    }

    static void Frames(int count, float seconds)
    {
        for (int i = 0; i < count; i++)
        {
            Engine.Frame(seconds);
        }
    }

    static GameObject[] Clones()
    {
        // Filtering on the suffix leaves out the placeholder prefabs that Program.Game creates,
        // which are plain named objects in the scene too.
        return Object.FindObjectsOfType<GameObject>().Where(g => g.name.EndsWith("(Clone)")).ToArray();
    }

    [Fact]
    public void SplashFadesOutAndInThenLoadsHome()
    {
        CanvasGroup fade = new GameObject("Fade").AddComponent<CanvasGroup>();
        new GameObject("Preloader").AddComponent<Preloader>();
        // Alpha is checked at 0.5 s and again at 2.0 s of play, and both checks expect 0.5.
        Frames(5, 0.1f);
        Assert.Equal(0.5f, fade.alpha, 0.01f);
        Frames(15, 0.1f);
        Assert.Equal(0.5f, fade.alpha, 0.01f);
        Frames(4, 0.1f);
        // At 2.4 s Home must not be active yet, but by 2.6 s it must be.
        Assert.NotEqual("Home", SceneManager.GetActiveScene().name);
        Frames(2, 0.1f);
        Assert.Equal("Home", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void LevelManagerOutlivesASceneLoad()
    {
        LevelManager manager = new GameObject("LevelManager").AddComponent<LevelManager>();
        // A value other than the default shows that the object's own state lived through the load.
        manager.currentLevel = 3;
        GameObject plain = new GameObject("Plain");
        // Load removes every object not marked kept, so plain must go while the manager stays.
        SceneManager.LoadScene("Home");
        Assert.Contains(manager, Object.FindObjectsOfType<LevelManager>());
        Assert.Equal(3, manager.currentLevel);
        // Back in a scene that holds a LevelManager: the kept one stays the only one.
        new GameObject("LevelManager").AddComponent<LevelManager>();
        Assert.Same(manager, LevelManager.Instance);
        Assert.Single(Object.FindObjectsOfType<LevelManager>());
        Assert.DoesNotContain(plain, Object.FindObjectsOfType<GameObject>());
    }

    [Fact]
    public void GroundTileMovesTwoWidthsRightAtMinusItsWidth()
    {
        // At -19 the tile is one unit right of minus its width of 20 and stays put. At -20 it
        // moves two widths (40) and lands at 20.
        GameObject tile = Program.Tile(-19f);
        Engine.Frame(0.1f);
        Assert.Equal(-19f, tile.transform.position.x);
        tile.transform.position = new Vector2(-20f, 0f);
        Engine.Frame(0.1f);
        Assert.Equal(20f, tile.transform.position.x);
    }

    [Fact]
    public void RewardedLoadsSceneOneOnALeftClickOnly()
    {
        new GameObject("Rewarded").AddComponent<Rewarded>();
        // Button 1 is held this frame, and only button 0 should switch to build index 1.
        Engine.Frame(0.1f, 1);
        Assert.NotEqual(1, SceneManager.GetActiveScene().buildIndex);
        Engine.Frame(0.1f, 0);
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void FirstFrameSpawnsACoinAndAColumnThenOneSetPerSpawnRate()
    {
        Program.Game();
        Engine.Frame(0.1f);
        Vector3 coin = Assert.Single(Clones(), g => g.name == "Coin(Clone)").transform.position;
        Vector3 column = Assert.Single(Clones(), g => g.name == "Column(Clone)").transform.position;
        Assert.Equal(20f, coin.x);
        Assert.InRange(System.Math.Abs(coin.y), 2f, 3f);
        Assert.Equal(15f, column.x);
        Assert.InRange(column.y, -2f, 2f);
        // 2.85 of the 3 units, then past them.
        Frames(19, 0.1f);
        Assert.Equal(2, Clones().Length);
        Frames(2, 0.1f);
        Assert.Equal(4, Clones().Length);
    }

    [Fact]
    public void ColumnKindsUnlockEveryTenSeconds()
    {
        Program.Game().spawnRate = 0.05f;
        // With 0.05 s frames, 199 frames is 9.95 s, just short of ten seconds. The 1100 more
        // frames bring play to 64.95 s, by which time all eight prefab kinds set by Program.Game
        // should have appeared.
        Frames(199, 0.05f);
        Assert.Equal(new[] { "Coin(Clone)", "Column(Clone)" }, Clones().Select(g => g.name).Distinct().OrderBy(n => n));
        Frames(1100, 0.05f);
        Assert.Equal(8, Clones().Select(g => g.name).Distinct().Count());
        Assert.All(Clones().Where(g => g.name == "GlidingColumn(Clone)"), g => Assert.InRange(g.transform.position.y, -1.8f, 1.8f));
    }

    [Fact]
    public void NothingSpawnsAfterGameOver()
    {
        Program.Game();
        Engine.Frame(0.1f);
        GameController.instance.gameOver = true;
        // The 50 frames add 5 s after game over, yet the two clones from the first frame must
        // remain the only ones.
        Frames(50, 0.1f);
        Assert.Equal(2, Clones().Length);
    }
}
