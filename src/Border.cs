using UnityEngine;

/// <summary>
/// A side of the slope: it keeps level with the rider as it rides down.
/// </summary>
public class Border : MonoBehaviour {

    private Vector3 _initPosition;

    void Awake () {
        _initPosition = transform.position;
    }

    void FixedUpdate () {
        transform.position = new Vector3(transform.position.x, GameData.instance.playerData.transform.position.y, transform.position.z);
    }

    public void ResetBorders()
    {
        transform.position = _initPosition;
    }
}
