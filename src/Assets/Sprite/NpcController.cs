/*
 * Walks the object back and forth along x between minX and maxX at speed units per second,
 * mirroring it at each end.
 */
using UnityEngine;

public class NpcController : MonoBehaviour
{
    public float minX = -5f;
    public float maxX = 5f;
    public float speed = 2f;
    private bool movingRight = true;

    // Update is called once per frame
    void Update()
    {
        Move();
    }
    private void Move()
    {
        Vector3 position = transform.position;
        if (movingRight)
        {
            position.x += speed * Time.deltaTime;
            // Clamping to the bound before turning keeps a long frame from carrying the object
            // past maxX.
            if (position.x >= maxX)
            {
                position.x = maxX;
                movingRight = false;
                Flip();
            }
        }
        else
        {
            position.x -= speed * Time.deltaTime;
            if (position.x <= minX)
            {
                position.x = minX;
                movingRight = true;
                Flip();
            }
        }
        transform.position = position;
    }
    /// <summary>
    /// Negating the x scale mirrors the sprite and any children so they face the new direction.
    /// </summary>
    private void Flip()
    {
        Vector3 scale = transform.localScale;
        scale.x *= -1;
        transform.localScale = scale;
    }
}
