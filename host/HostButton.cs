using System;
using UnityEngine;

/// <summary>
/// A button that Unity's inspector wires and for which the game has no script: the host gives it
/// its action, run on a click.
/// </summary>
public class HostButton : MonoBehaviour
{
    public Action action;

    void OnMouseUp()
    {
        action();
    }
}
