/*
 * Keeps the camera at the target's x, 0.82 units above its y, and at depth -10 on every physics
 * step.
 */
using UnityEngine;

public class CameraFollow : MonoBehaviour
{
    [SerializeField] private Transform targetTransform;
    public Vector3 offset = new Vector3(0, 0, -10);

    void FixedUpdate()
    {
        transform.position = new Vector3(
            targetTransform.position.x,
            targetTransform.position.y + 0.82f,
            -10);
    }
}
