/*
 * Holds the player's current state as one mutable value that PlayerData reads and replaces each
 * physics step.
 */
using UnityEngine;

public class PlayerStateMachine
{

    private PlayerStateEnum m_index_state;

    public PlayerStateMachine(PlayerStateEnum m_index_state)
    {
        this.m_index_state = m_index_state;
    }

    public PlayerStateEnum index_state
    {
        set { m_index_state = value; }
        get { return m_index_state; }
    }
}
