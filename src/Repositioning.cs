using UnityEngine;

public class Repositioning : MonoBehaviour
{
    BoxCollider2D groundCollider;
    float groundSize;



    // Start is called before the first frame update
    void Start()
    {
        groundCollider = GetComponent<BoxCollider2D>();

        groundSize = groundCollider.size.x;
    }

    // Update is called once per frame
    void Update()
    {
        if (transform.position.x <= -groundSize)
        {
            Reposition();
        }
    }
    private void Reposition()
    {
        // Moves two collider widths right. With a width of 20, x of -20 becomes 20.
        Vector2 groundOffset = new Vector2(groundSize * 2f, 0f);
        transform.position = (Vector2)transform.position + groundOffset;
    }
}
