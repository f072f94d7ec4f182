/*
 * Spawns the next obstacle group at this object's position. It uses the normal or the special
 * prefab array depending on whether the player's endTimeBola has passed; in the normal array, the
 * score flag sets which index range is drawn from.
 */
using UnityEngine;

public class GroupObstaclesGeneratorData :  MonoBehaviour
{
    public GroupObstacles[] arrayGroupObstacles;
    public GroupObstacles[] arrayGroupSpecial;

    public int Max_Faciles;
    public int Max_Medias;

    private int positionComodin;

	void Start ()
    {

    }

    public void Generate()
    {
        int indexPositionRandom = 0;
        // From endTimeBola onward the normal pool is used; before it, the special pool is.
        if (GameData.instance.playerData.endTimeBola <= Time.time) 
        {
            // Ranges per flag: GREEN [0,Max_Faciles), BLUE [0,Max_Medias), RED [Max_Faciles,len),
            // BLACK [Max_Medias,len). With Max_Faciles 4, Max_Medias 8 and 12 groups, RED draws 4
            // to 11. Any other flag keeps index 0.
            switch (GameData.instance.scoreFlags.indexFlagEnum)
            {
                case FlagEnum.GREEN:
                    indexPositionRandom = Random.Range(0, Max_Faciles);
                    break;
                case FlagEnum.BLUE:
                    indexPositionRandom = Random.Range(0, Max_Medias);
                    break;
                case FlagEnum.RED:
                    indexPositionRandom = Random.Range(Max_Faciles, arrayGroupObstacles.Length);
                    break;
                case FlagEnum.BLACK:
                    indexPositionRandom = Random.Range(Max_Medias, arrayGroupObstacles.Length);
                    break;  
                default:
                    break;
            }
            Instantiate(arrayGroupObstacles[indexPositionRandom], transform.position, Quaternion.identity);
            
        }
        else
        {
            indexPositionRandom = Random.Range(0, arrayGroupSpecial.Length);
            Instantiate(arrayGroupSpecial[indexPositionRandom], transform.position, Quaternion.identity);
        }


    }

    public void ReplayGenerate()
    {
        int indexPositionRandom = 0;
        indexPositionRandom = Random.Range(0, Max_Faciles);
        // Replays always start with a group from the GREEN range, placed at a fixed position.
        Instantiate(arrayGroupObstacles[indexPositionRandom], new Vector3(0.0f, -5.5f, -5f), Quaternion.identity);
    }


    #region Private

    enum DifficultyEnum
    {
        EASY,
        MEDIUM,
        HARD
        
    }
    #endregion
}
