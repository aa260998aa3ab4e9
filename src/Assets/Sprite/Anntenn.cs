/*
 * Switches the attached sprite between a front and a back sorting order once every interval
 * seconds, so it alternates drawing in front of and behind other sprites.
 */
using UnityEngine;

public class Anntenn : MonoBehaviour
{
    public int frontOrder = 15;
    public int backOrder = -10;
    public float interval = 1.0f;

    /// <summary>
    /// Starting above the default interval of 1 makes the first Update switch to the front order at
    /// once.
    /// </summary>
    private float timer = 2.0f;
    private SpriteRenderer spriteRenderer;
    private bool isFront;

    void Start()
    {
        spriteRenderer = GetComponent<SpriteRenderer>();
        spriteRenderer.sortingOrder = backOrder;
    }

    void Update()
    {
        timer += Time.deltaTime;
        if (timer >= interval)
        {
            timer = 0.0f;
            isFront = !isFront;
            spriteRenderer.sortingOrder = isFront ? frontOrder : backOrder;
        }
    }
}
