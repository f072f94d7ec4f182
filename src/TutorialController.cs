/*
 * Each physics step, feeds the run-started flag to the tutorial animator; once the score reaches
 * 500, it closes the tutorial and stores it as done, and repeats that on every step after.
 */
using UnityEngine;

public class TutorialController : MonoBehaviour {

    Animator animator;

    void Awake()
    {
        animator = GetComponent<Animator>();
    }

    void FixedUpdate()
    {
        animator.SetBool("InicioPartida", GameData.instance.screencontroller.PartidaIniciada);

        if (GameData.instance.playerData.score >= 500)
        {
            GameData.instance.screencontroller.FinishTutorial();
            PlayerPrefs.SetInt("Game Tutorial", 1);
        }
    }
}
