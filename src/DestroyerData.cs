using UnityEngine;

public class DestroyerData : MonoBehaviour {

    /// <summary>
    /// Removes every obstacle group spawned so far, so that a new run starts clean.
    /// </summary>
    public void DestroyAll()
    {
        foreach (GroupObstacles group in FindObjectsOfType<GroupObstacles>())
        {
            Destroy(group.gameObject);
        }
    }
}
