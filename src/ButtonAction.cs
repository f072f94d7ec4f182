/*
 * Gives a sprite button its press feedback. Mouse down and mouse up each call ClickAction, which
 * flips is_pressed, plays the AudioSource cached in Awake and shows button_down or button_up to
 * match, so a full click shows down and then up again.
 */
using UnityEngine;

public class ButtonAction : MonoBehaviour
{
    SpriteRenderer SpriteRend;
    public Sprite button_up;
    public Sprite button_down;
    AudioSource pressedSound;
    protected bool is_pressed = false;
    void Awake()
    {
        pressedSound = gameObject.GetComponent<AudioSource>();
        SpriteRend = GetComponent<SpriteRenderer>();
    }
    void Start()
    {
    }
    //Coloca el sprite que se muestra del boton
    protected void SetSprite()
    {
        SpriteRend = GetComponent<SpriteRenderer>();
        SpriteRend.sprite = (this.is_pressed) ? button_down : button_up;
    }
    /// <summary>
    /// The derived buttons call this first in their own OnMouseDown and OnMouseUp, then do their
    /// own work.
    /// </summary>
    protected virtual void ClickAction()
    {
        is_pressed = !is_pressed;
        pressedSound.Play();
        SetSprite();
    }

    void OnMouseDown()
    {
        ClickAction();
    }
    void OnMouseUp()
    {
        ClickAction();
    }
    void StartAction()
    {
    }
}
