/*
 * Runs a horizontal touch carousel. CreateScroll spawns item instances spaced along x with the
 * equipped one on the anchor. Scroll is then called repeatedly to drag the row with touches and
 * ease it back toward the nearest slot, and the item centred on the anchor becomes nextItem.
 * DeleteScroll destroys the instances; Scroll reads the first instance, so CreateScroll has to run
 * first.
 */
using System.Collections;
using UnityEngine;

public class ItemsScroll : MonoBehaviour
{


    #region Private Members

    private GameObject _nextItem;
    private ArrayList _arrayItems;
    /// <summary>
    /// The upper and lower limits are fractions of screen height that bound where touches count.
    /// </summary>
    private float _upperLimit;
    private float _lowerLimit;
    private float percentatge_inicial;
    private float percentatge;
    /// <summary>
    /// Touch x, as a fraction of screen width, at the last applied move; starting at -1 makes the
    /// first touch always move the row.
    /// </summary>
    private float _lastPosition = -1f;
    private float _finalPosition;
    private float _initialPos;
    private float _separationDistance;
    #endregion

    #region Accessors
    public GameObject nextItem
    {
        get { return _nextItem; }
    }
    #endregion

    #region Public Methods  
    
	public void CreateScroll(Transform initialPosition, int size, GameObject[] arrayOfitems, float separationDist, float upperLim, float lowlim, int actualItemEquiped)
	{
        // Until EquipItem finds a centred instance, this holds the prefab from the array, not a
        // spawned copy.
        _nextItem = arrayOfitems[actualItemEquiped];

        _arrayItems = new ArrayList();
        _upperLimit = upperLim;
        _lowerLimit = lowlim;
        _separationDistance = separationDist;
        _initialPos = initialPosition.position.x;
        // This is item 0's x when the last item sits on the anchor; for example, anchor 0, size 5
        // and separation 2 give -8.
        _finalPosition = _initialPos - ((size - 1) * separationDist);
        for (int i = 0; i < arrayOfitems.Length; i++)
        {
            // Item i lands at anchor + separation × (i − equipped), so the equipped item starts on
            // the anchor.
            _arrayItems.Add(Instantiate(arrayOfitems[i], initialPosition.transform.position + new Vector3(separationDist * i, 0, 0) +
                new Vector3(-separationDist * actualItemEquiped, 0, 0), Quaternion.identity));
        }

	}

    public void DeleteScroll()
    {
        foreach (GameObject go in _arrayItems)
        {
            Destroy(go.gameObject);
        }
        _arrayItems.Clear();
    }

	public void Scroll ()
    {
        for (int i = 0; i < Input.touchCount; i++)
        {
            // A touch outside the vertical band stops processing of that touch and of every later
            // touch this frame.
            if (Input.GetTouch(i).position.y / Screen.height > _upperLimit || Input.GetTouch(i).position.y / Screen.height < _lowerLimit)
                break;

            if (Input.GetTouch(i).phase == TouchPhase.Began)
            {
                percentatge_inicial = Input.GetTouch(i).position.x / Screen.width;
                percentatge = 0;
            }
            else
            {
                // Cumulative drag since the touch began, as a fraction of screen width; it is
                // positive when the finger moved left.
                percentatge = percentatge_inicial - Input.GetTouch(i).position.x / Screen.width;
            }

            // Items move only after the finger travels more than 2% of the screen width since the
            // last move, and each move applies the whole accumulated drag.
            if (_lastPosition > Input.GetTouch(i).position.x / Screen.width + 0.02f || _lastPosition < Input.GetTouch(i).position.x / Screen.width - 0.02f)
            {
                MoveItems(percentatge);
                _lastPosition = Input.GetTouch(i).position.x / Screen.width;
            }
            
        }

        AutoSelectItems();
    }

    #endregion

    #region Private Methods

    private void MoveItems(float distance)
    {
        foreach (GameObject go in _arrayItems)
        {
            go.transform.position = new Vector2(go.transform.position.x - distance, go.transform.position.y);
        }
    }

    private void AutoSelectItems()
    {
        // Past either end the row slides back by 0.1 per call; the far end allows 0.5 of slack.
        if (((GameObject)_arrayItems[0]).transform.position.x > _initialPos)
        {
            MoveItems(0.1f);
        }
        else if (((GameObject)_arrayItems[0]).transform.position.x < _finalPosition - 0.5f)
        {
            MoveItems(-0.1f);
        }
        else if ((((GameObject) _arrayItems[0]).transform.position.x - _initialPos) % _separationDistance > -0.05f)
        {
            EquipItem();
        }
        else if ((((GameObject)_arrayItems[0]).transform.position.x - _initialPos) % _separationDistance < -_separationDistance/2)
        {
            MoveItems(0.04f);
        }
        else
        {
            MoveItems(-0.04f);
        }
        
    }

    private void EquipItem()
    {
        foreach (GameObject go in _arrayItems)
        {
            // The instance within 0.05 of the anchor is chosen; if several qualify, the last one
            // wins.
            if (go.transform.position.x > _initialPos - 0.05f && go.transform.position.x < _initialPos + 0.05f)
            {
                _nextItem = go;
            }
        }
    }

    #endregion
}
