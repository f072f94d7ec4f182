/*
 * Pachinko ball that destroys itself when it enters a tagged trigger. Destroyer, LittleScore and
 * BigScore each cost one life, and the score targets also add 0.1 or 0.2 to the bar. Bolax2 adds a
 * life and has two new balls spawned. LobbyBall only removes the ball.
 */
using UnityEngine;

public class PatchinkoBola : MonoBehaviour
{

    private PatchinkoController patchinkoController;

    void Start()
    {
        patchinkoController = FindObjectOfType<PatchinkoController>();
    }

    void OnTriggerEnter2D(Collider2D other)
    {

        switch (other.gameObject.tag)
        {
            case "Destroyer":
                // Lives count the balls still in play; PatchinkoLifes ends the round once this
                // reaches zero.
                GameData.instance.patchinkoLifes.lifes--;
                Destroy(gameObject);
                break;
            case "Bolax2":
                GameData.instance.patchinkoLifes.lifes++;//Le suma 2 pero realmente le va a sumar 1 por cada trigger que choca por eso es +1.
                patchinkoController.patchinkoLifes.Bolax2();
                Destroy(gameObject);
                break;
            case "LittleScore":
                GameData.instance.patchinkoLifes.lifes--;
                patchinkoController.patchinkoScore.IncrementScore(0.1f);
                Destroy(gameObject);
                break;
            case "BigScore":
                GameData.instance.patchinkoLifes.lifes--;
                patchinkoController.patchinkoScore.IncrementScore(0.2f);
                Destroy(gameObject);
                break;
            case "LobbyBall":
                Destroy(gameObject);
                break;
        }
    }
}
