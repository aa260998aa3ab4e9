/*
 * Moves the player along x from the raw Horizontal axis, sets the Walking animation and the
 * facing, and loads ClearScene once the player is past an edge whose flag is set.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PlayerContoroller : MonoBehaviour
{
    public float speed = 5.0f;
    public bool right;
    public bool left;
    private Animator animator;
    private SpriteRenderer spriteRenderer;
    public float fixedY = 2.0f;

    void Start()
    {
        animator = GetComponent<Animator>();
        spriteRenderer = GetComponent<SpriteRenderer>();
    }

    void FixedUpdate()
    {
        float x = Input.GetAxisRaw("Horizontal");
        Vector3 position = transform.position;
        // The left and right flags are set by the teleport script below on its exit round; until
        // then, being past x -5 or x 75 does nothing.
        if (position.x < -5 && left)
        {
            SceneManager.LoadScene("ClearScene");
        }
        else if (position.x > 75 && right)
        {
            SceneManager.LoadScene("ClearScene");
        }

        if (x != 0)
        {
            animator.SetBool("Walking", true);
        }
        else
        {
            animator.SetBool("Walking", false);
        }

        // A zero axis leaves flipX as it was, so the player keeps facing its last direction.
        if (x < 0)
        {
            spriteRenderer.flipX = true;
        }
        else if (x > 0)
        {
            spriteRenderer.flipX = false;
        }

        // GetAxisRaw gives -1, 0 or 1, so with speed 5 the player moves 5 units per second; inside
        // FixedUpdate, Time.deltaTime returns the fixed step.
        Vector3 moveAmount = new Vector3(x, 0, 0) * speed * Time.deltaTime;

        transform.position = transform.position + moveAmount;
    }
}
