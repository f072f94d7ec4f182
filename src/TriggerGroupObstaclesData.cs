/*
 * Spawns the next obstacle group when the player enters this trigger, then destroys itself so it
 * fires once; any other collider clears triggeringObstacle.
 */
using UnityEngine;

public class TriggerGroupObstaclesData : MonoBehaviour
{
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "Player")
        {
            GameData.instance.playerData.triggeringObstacle = true;
            GameData.instance.groupObstacleGeneratorData.Generate();
            Destroy(this.gameObject);
        }
        else
        {
            GameData.instance.playerData.triggeringObstacle = false;
        }
    }

}
