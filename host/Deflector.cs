using UnityEngine;

/// <summary>
/// Stands in for the curved wall at the top of the pachinko lane, off which Unity's physics turns a
/// thrown ball into the board: the harder the throw, the further it flies before it falls.
/// </summary>
public class Deflector : MonoBehaviour
{
    void OnTriggerEnter2D(Collider2D other)
    {
        Rigidbody2D ball = other.GetComponent<Rigidbody2D>();
        ball.velocity = new Vector2(-0.3f * ball.velocity.y, 0);
        ball.gravityScale = 1;
    }
}
