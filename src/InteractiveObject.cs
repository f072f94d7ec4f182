/*
 * Base class whose overridable ObjectDestroy removes the whole GameObject.
 */
using UnityEngine;

public class InteractiveObject : MonoBehaviour
{

    void Start()
    {

    }

    protected virtual void ObjectDestroy()
    {
        Destroy(this.gameObject);
    }
}
