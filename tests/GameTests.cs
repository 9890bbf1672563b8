using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine's state is static, so every test is in this one class and starts from a fresh play.
public class GameTests
{
    public GameTests()
    {
        Engine.Play();
    }

    static void Frames(int count, float seconds)
    {
        for (int i = 0; i < count; i++)
        {
            Engine.Frame(seconds);
        }
    }

    [Fact]
    public void SplashFadesOutAndInThenLoadsHome()
    {
        CanvasGroup fade = new GameObject("Fade").AddComponent<CanvasGroup>();
        new GameObject("Preloader").AddComponent<Preloader>();
        Frames(5, 0.1f);
        Assert.Equal(0.5f, fade.alpha, 0.01f);
        Frames(15, 0.1f);
        Assert.Equal(0.5f, fade.alpha, 0.01f);
        Frames(4, 0.1f);
        Assert.NotEqual("Home", SceneManager.GetActiveScene().name);
        Frames(2, 0.1f);
        Assert.Equal("Home", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void LevelManagerOutlivesASceneLoad()
    {
        LevelManager manager = new GameObject("LevelManager").AddComponent<LevelManager>();
        manager.currentLevel = 3;
        GameObject plain = new GameObject("Plain");
        SceneManager.LoadScene("Home");
        Assert.Contains(manager, Object.FindObjectsOfType<LevelManager>());
        Assert.Equal(3, manager.currentLevel);
        Assert.Same(manager, LevelManager.Instance);
        Assert.DoesNotContain(plain, Object.FindObjectsOfType<GameObject>());
    }

    [Fact]
    public void GroundTileMovesTwoWidthsRightAtMinusItsWidth()
    {
        GameObject tile = new GameObject("Ground");
        tile.AddComponent<BoxCollider2D>().size = new Vector2(20f, 1f);
        tile.AddComponent<Repositioning>();
        tile.transform.position = new Vector2(-19f, 0f);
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
        Engine.Frame(0.1f, 1);
        Assert.NotEqual(1, SceneManager.GetActiveScene().buildIndex);
        Engine.Frame(0.1f, 0);
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
    }
}
