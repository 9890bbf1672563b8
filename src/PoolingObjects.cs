/*
 * Spawns obstacle and coin prefabs at the right edge as the level scrolls, using GameController's
 * scroll speed and game-over flag. Update turns the scroll into distance travelled and, each time
 * spawnRate units have passed, creates one coin and one obstacle, then moves both from the
 * off-screen start point to their spawn positions. GenerateRandomPrefabNumber picks the obstacle
 * by time since level load, and InstantiatingInArray maps that number to a prefab. Both arrays
 * share the currentColumn index, which wraps at poolSize.
 */
using UnityEngine;

public class PoolingObjects : MonoBehaviour
{

    public GameObject columnPrefab;
    public GameObject glidingColumnPrefab;
    public GameObject doubleColumnPrefab;
    public GameObject doubleGlidingColumnPrefab;
    public GameObject triplePrefab;
    public GameObject increasingDoublePrefab;
    public GameObject increasingtriplePrefab;
    public GameObject coinPrefab;

    public int poolSize = 5;
    public float spawnRate = 3f;
    public float colMinPos = -2f;
    public float colMaxPos = 2f;
    public float glidingColMinPos = -1.8f;
    public float glidingColMaxPos = 1.8f;

    private float spawnDistance;
    private Vector2 objectInitialPosition = new Vector2(-15f, 25f);

    private float spawnXPosition = 15f;
    private float spawnCoinXPosition = 20;
    private int randomPrefabNumber;
    private GameObject[] gameObjectArray;
    private GameObject[] coinArray;
    private float distanceSinceLastSpawn;
    private int currentColumn;
    private float spawnCoinYPosition;



    // Start is called before the first frame update
    void Start()
    {
        // The arrays are sized once here, so changing poolSize after Start does not resize them.
        gameObjectArray = new GameObject[poolSize];
        coinArray = new GameObject[poolSize];
    }

    void Update()
    {
        // Negating the scroll velocity turns leftward scrolling into a growing distance.
        // spawnDistance starts at 0, so the first qualifying frame spawns at once, and later
        // spawns wait for spawnRate units.
        distanceSinceLastSpawn += GameController.instance.scrollVelocity * Time.deltaTime * -1f;

        if (distanceSinceLastSpawn >= spawnDistance && GameController.instance.gameOver == false)
        {
            spawnDistance = spawnRate;
            distanceSinceLastSpawn = 0f;
            float spawnYPosition = Random.Range(colMinPos, colMaxPos);
            spawnCoinYPosition = Random.Range(-3f, 3f);

            // Coin heights in [0, 2) are redrawn in [2, 3), and those in (-2, 0) are redrawn in
            // [-3, -2). A draw of 1.2 becomes, say, 2.4, so coins sit in the top or bottom band.
            if (spawnCoinYPosition < 2 && spawnCoinYPosition >= 0)
            {
                spawnCoinYPosition = Random.Range(2f, 3f);
            }
            else if (spawnCoinYPosition > -2 && spawnCoinYPosition < 0)
            {
                spawnCoinYPosition = Random.Range(-3f, -2f);
            }

            coinArray[currentColumn] = Instantiate(coinPrefab, objectInitialPosition, Quaternion.identity);

            randomPrefabNumber = GenerateRandomPrefabNumber();
            InstantiatingInArray(randomPrefabNumber);

            // Number 4 is the single gliding column, which uses the narrower glidingColMinPos to
            // glidingColMaxPos range.
            if (randomPrefabNumber == 4)
            {
                spawnYPosition = Random.Range(glidingColMinPos, glidingColMaxPos);
            }
            else
            {
                spawnYPosition = Random.Range(colMinPos, colMaxPos);
            }

            coinArray[currentColumn].transform.position = new Vector2(spawnCoinXPosition, spawnCoinYPosition);
            gameObjectArray[currentColumn].transform.position = new Vector2(spawnXPosition, spawnYPosition);
            currentColumn++;


            // Wraps the shared slot index so the next spawn writes over the oldest array entries.
            if (currentColumn >= poolSize)
            {
                currentColumn = 0;
            }
        }
    }

    /// <summary>
    /// Numbers outside 0 to 6 match no branch and leave the slot unchanged.
    /// </summary>
    void InstantiatingInArray(int randomPrefabNumber)
    {
        if (randomPrefabNumber == 0)
        {
            gameObjectArray[currentColumn] = Instantiate(columnPrefab, objectInitialPosition, Quaternion.identity);
        }
        if (randomPrefabNumber == 1)
        {
            gameObjectArray[currentColumn] = Instantiate(doubleGlidingColumnPrefab, objectInitialPosition, Quaternion.identity);
        }
        if (randomPrefabNumber == 2)
        {
            gameObjectArray[currentColumn] = Instantiate(doubleColumnPrefab, objectInitialPosition, Quaternion.identity);
        }
        if (randomPrefabNumber == 3)
        {
            gameObjectArray[currentColumn] = Instantiate(increasingDoublePrefab, objectInitialPosition, Quaternion.identity);
        }
        if (randomPrefabNumber == 4)
        {
            gameObjectArray[currentColumn] = Instantiate(glidingColumnPrefab, objectInitialPosition, Quaternion.identity);
        }
        if (randomPrefabNumber == 5)
        {
            gameObjectArray[currentColumn] = Instantiate(triplePrefab, objectInitialPosition, Quaternion.identity);
        }
        if (randomPrefabNumber == 6)
        {
            gameObjectArray[currentColumn] = Instantiate(increasingtriplePrefab, objectInitialPosition, Quaternion.identity);
        }
    }

    /// <summary>
    /// Each 10 seconds since level load adds one more prefab number. Random.Range with integers
    /// excludes its upper bound, so at 25 seconds it returns 0, 1 or 2, and from 60 seconds it can
    /// return any of the seven.
    /// </summary>
    int GenerateRandomPrefabNumber()
    {
        if (Time.timeSinceLevelLoad < 10)
        {
            return 0;
        }
        if (Time.timeSinceLevelLoad >= 10 && Time.timeSinceLevelLoad < 20)
        {
            return Random.Range(0, 2);
        }
        if (Time.timeSinceLevelLoad >= 20 && Time.timeSinceLevelLoad < 30)
        {
            return Random.Range(0, 3);
        }
        if (Time.timeSinceLevelLoad >= 30 && Time.timeSinceLevelLoad < 40)
        {
            return Random.Range(0, 4);
        }
        if (Time.timeSinceLevelLoad >= 40 && Time.timeSinceLevelLoad < 50)
        {
            return Random.Range(0, 5);
        }
        if (Time.timeSinceLevelLoad >= 50 && Time.timeSinceLevelLoad < 60)
        {
            return Random.Range(0, 6);
        }
        else
        {
            return Random.Range(0, 7);
        }
    }
}
