using UnityEngine;

/// <summary>
/// Slides down behind the rider at a steady speed, never further behind than where it started;
/// reaching the rider ends the run, and it stops until the rider moves again.
/// </summary>
public class Avalancha : MonoBehaviour {

    public float speed = 5.0f;
    public float startDistance = 10.0f;

    public void InitAvalancha()
    {
        Vector3 player = GameData.instance.playerData.transform.position;
        transform.position = new Vector3(player.x, player.y + startDistance, transform.position.z);
    }

    void FixedUpdate () {
        Vector3 player = GameData.instance.playerData.transform.position;
        float y = Mathf.Min(transform.position.y - speed * Time.deltaTime, player.y + startDistance);
        transform.position = new Vector3(player.x, y, transform.position.z);
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Player")
        {
            GameData.instance.playerData.stateMachine.index_state = PlayerStateEnum.DEATH;
            GameData.instance.screencontroller.SetScreenEnum = ScreenEnum.PUNTUATION;
            GameData.instance.screencontroller.StartTransition();
            gameObject.SetActive(false);
        }
    }
}
