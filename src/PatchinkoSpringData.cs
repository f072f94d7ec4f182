/*
 * Drives a touch-charged plunger. While a touch is held, the body is pulled from its rest height
 * toward maxYPosition in proportion to how far the finger has dragged down. When all touches lift,
 * each ball registered through AddBall gets an upward force scaled by that pull. With no touch,
 * the body creeps back to rest each physics step.
 */
using UnityEngine;
using System.Collections.Generic;

public class PatchinkoSpringData : MonoBehaviour
{
    private float speed = 0.5f;
    private float originY;

    public float maxYPosition = -6.0f;
    private bool isTouched = false;
    private float percentatge;
    private float percentatge_inicial;

    /// <summary>
    /// Signed travel from rest to maxYPosition. With rest at -2 and the default -6 it is -4, so a
    /// larger pull moves the body further down.
    /// </summary>
    private float recorrido;
    private float maxThrowForce = 1100;

    /// <summary>
    /// Balls waiting to be thrown; AddBall keeps this list free of duplicates.
    /// </summary>
    private System.Collections.ArrayList ballsCollided = new System.Collections.ArrayList();

    // Use this for initialization
    void Start()
    {
        isTouched = false;
        this.originY = GetComponent<Rigidbody2D>().position.y;
        this.recorrido = (this.maxYPosition - this.originY);

    }

    // Update is called once per frame
    void Update()
    {

    }

    void FixedUpdate()
    {
        // Input is read first so that a release seen this step fires ThrowBall with the pull from
        // the last held step, before the plunger starts returning.
        this.DetectTouchInput();
        if (isTouched)
        {
            this.ChargeManual();
        }
        else
        {
            this.ReturnPosition();
        }
    }

    private void DetectTouchInput()
    {
        if (Input.touchCount > 0)
        {
            isTouched = true;
        }
        else
        {
            if (isTouched)
                this.ThrowBall();
            isTouched = false;
        }
    }

    private void ChargeManual()
    {
        for(int i = 0; i < Input.touchCount; i++)
        {
            // A touch in the top 15% of the screen stops charging. Because isTouched then ends
            // false, lifting the finger from there throws nothing.
            if (Input.GetTouch(i).position.y / Screen.height > 0.85f)
            {
                isTouched = false;
                return;
            }
            
            if (Input.GetTouch(i).phase == TouchPhase.Began)
            {
                percentatge_inicial = Input.GetTouch(i).position.y / Screen.height;
                percentatge = 0;
               
            }
            else
            {
                // Pull is twice the downward drag as a screen fraction, clamped to 0..0.5 and then
                // doubled to 0..1. Dragging from 0.6 to 0.4 gives 0.4, then 0.8, so with travel -4
                // the body sits 3.2 below rest. With several touches, the last one in the loop
                // wins.
                percentatge = (2 *(percentatge_inicial - Input.GetTouch(i).position.y / Screen.height));
            }

            if (percentatge >= 0.5f)
            {
                percentatge = 0.5f;
            }else if(percentatge <= 0 )
            {
                percentatge = 0;
            }
            percentatge = percentatge + percentatge;
            GetComponent<Rigidbody2D>().position = new Vector2(GetComponent<Rigidbody2D>().position.x,originY+ (recorrido) * percentatge);
        }
    }

    private void ReturnPosition()
    {

        // Rises 0.5 units per physics step and snaps to rest when the next step would reach or
        // pass it.
        float _nextTarget = GetComponent<Rigidbody2D>().position.y + speed;
        if (_nextTarget < originY)
        {
            GetComponent<Rigidbody2D>().position = new Vector2(GetComponent<Rigidbody2D>().position.x, _nextTarget);
        }
        else
        {
            GetComponent<Rigidbody2D>().position = new Vector2(GetComponent<Rigidbody2D>().position.x, originY);
        }

    }

    private void ThrowBall()
    {
        // Uses the last pull in 0..1, so a full pull gives 1100. Velocity is zeroed first so each
        // ball launches the same way whatever its motion.
        float _force = (percentatge * maxThrowForce);

        foreach (GameObject ball in ballsCollided)
        {
            ball.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
            ball.GetComponent<Rigidbody2D>().AddForce(new Vector2(0, _force));
        }

    }

    public void AddBall(GameObject ball)
    {
        if(!ballsCollided.Contains(ball))
            ballsCollided.Add(ball);
    }
    public void RemoveBall(GameObject ball)
    {
        ballsCollided.Remove(ball);
    }
    public void ClearBallsToBeThrown()
    {
        ballsCollided.Clear();
    }

}
