/*
 * Saves and loads player progress in one binary file under the persistent data path. The file
 * holds four objects written back to back: the totals, then the hat, skin and pet unlock arrays.
 * LoadAllData reads them in that same order, so adding or reordering a block must change both
 * methods together. Both methods read and write GameData's inventory and achievement state
 * directly.
 */
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;

public class SaveLoad : MonoBehaviour
{
    private string _saveDataName;

    [System.Serializable]
    class SaveData
    {
        public float maxHighScore;
        public int globalCoins;
        public int maxTreesHit;
        public int maxMagnets;
        public int savedTickets;
    }

    [System.Serializable]
    class HatsData
    {
        /// <summary>
        /// Each array has 1000 slots; an item list longer than that makes the loops in both methods
        /// throw IndexOutOfRangeException.
        /// </summary>
        public int[] hats = new int[1000];
    }

    [System.Serializable]
    class SkinsData
    {
        public int[] skins = new int[1000];
    }

    [System.Serializable]
    class PetsData
    {
        public int[] pets = new int[1000];
    }

    class SaveDataBinder : SerializationBinder
    {
        /// <summary>
        /// The formatter resolves type names through this method, so only the four save classes
        /// match; a stream naming any other type fails with SerializationException.
        /// </summary>
        public override System.Type BindToType(string assemblyName, string typeName)
        {
            System.Type[] allowed = { typeof(SaveData), typeof(HatsData), typeof(SkinsData), typeof(PetsData) };
            foreach (System.Type type in allowed)
            {
                // Matching uses the full type name only; the assembly name is ignored.
                if (type.FullName == typeName)
                {
                    return type;
                }
            }
            throw new SerializationException("Unexpected type in save data: " + typeName);
        }
    }

    void Start ()
    {
        // Both save and load rebuild this path themselves, so they work even before Start has run.
        _saveDataName = Application.persistentDataPath + "/allData.dat";
    }

    public void SaveAllData()
    {
        _saveDataName = Application.persistentDataPath + "/allData.dat";

        // File.Create truncates an existing file, so every save rewrites all four blocks.
        BinaryFormatter bf = new BinaryFormatter();
        using FileStream file = File.Create(_saveDataName);

        SaveData data = new SaveData();
        data.globalCoins = GameData.instance.inventoryManager.globalMoney;
        data.maxTreesHit = GameData.instance.achievements.treesHit;
        data.maxMagnets = GameData.instance.achievements.magnetsObtained;
        data.maxHighScore = GameData.instance._gameDataHighscore;
        data.savedTickets = GameData.instance.inventoryManager.ticktes;

        bf.Serialize(file, data);

        HatsData hatsData = new HatsData();
        // The loops start at 1, so slot 0 of each list is neither saved nor restored.
        for (int i = 1; i < GameData.instance.inventoryManager._listOfItems.Length; i++)
        {
            hatsData.hats[i] = GameData.instance.inventoryManager._listOfItems[i].GetComponent<ItemInformation>().unlocked;
        }
        bf.Serialize(file, hatsData);

        SkinsData skinsData = new SkinsData();
        for (int i = 1; i < GameData.instance.inventoryManager._listOfSkins.Length; i++)
        {
            skinsData.skins[i] = GameData.instance.inventoryManager._listOfSkins[i].GetComponent<ItemInformation>().unlocked;
        }
        bf.Serialize(file, skinsData);

        PetsData petsData = new PetsData();
        for (int i = 1; i < GameData.instance.inventoryManager._listOfPets.Length; i++)
        {
            // Pets store their state in the _unlocked field, while hats and skins use unlocked.
            petsData.pets[i] = GameData.instance.inventoryManager._listOfPets[i].GetComponent<ItemInformation>()._unlocked;
        }
        bf.Serialize(file, petsData);

        file.Close();
    }

    public void LoadAllData()
    {
        _saveDataName = Application.persistentDataPath + "/allData.dat";
        // With no save file, a file of zeros is written and the in-memory state is left unchanged.
        if (File.Exists(_saveDataName))
        {
            BinaryFormatter bf = new BinaryFormatter();
            // The binder must be set before the first Deserialize so that it governs every block
            // read below.
            bf.Binder = new SaveDataBinder();
            using FileStream file = File.Open(_saveDataName, FileMode.Open);

            // Each cast expects the block written at that position; a file in another order fails
            // with InvalidCastException.
            SaveData data = (SaveData)bf.Deserialize(file);

            GameData.instance.inventoryManager.globalMoney = data.globalCoins;
            GameData.instance.achievements.treesHit = data.maxTreesHit;
            GameData.instance.achievements.magnetsObtained = data.maxMagnets;
            GameData.instance._gameDataHighscore = data.maxHighScore;
            GameData.instance.inventoryManager.ticktes = data.savedTickets;

            HatsData hatsData = (HatsData)bf.Deserialize(file);
            for (int i = 1; i < GameData.instance.inventoryManager._listOfItems.Length; i++)
            {
                GameData.instance.inventoryManager._listOfItems[i].GetComponent<ItemInformation>().unlocked = hatsData.hats[i];
            }

            SkinsData skinsData = (SkinsData)bf.Deserialize(file);
            for (int i = 1; i < GameData.instance.inventoryManager._listOfSkins.Length; i++)
            {
                GameData.instance.inventoryManager._listOfSkins[i].GetComponent<ItemInformation>().unlocked = skinsData.skins[i];
            }

            PetsData petsData = (PetsData)bf.Deserialize(file);
            for (int i = 1; i < GameData.instance.inventoryManager._listOfPets.Length; i++)
            {
                GameData.instance.inventoryManager._listOfPets[i].GetComponent<ItemInformation>()._unlocked = petsData.pets[i];
            }

            file.Close();
        }
        else
        {
            BinaryFormatter bf = new BinaryFormatter();
            using FileStream file = File.Create(_saveDataName);

            SaveData data = new SaveData();
            data.globalCoins = 0;
            data.maxTreesHit = 0;
            data.maxMagnets = 0;
            data.maxHighScore = 0;
            data.savedTickets = 0;

            bf.Serialize(file, data);

            HatsData hatsData = new HatsData();
            for (int i = 1; i < 1000; i++)
            {
                hatsData.hats[i] = 0;
            }
            bf.Serialize(file, hatsData);

            SkinsData skinsData = new SkinsData();
            for (int i = 1; i < 1000; i++)
            {
                skinsData.skins[i] = 0;
            }
            bf.Serialize(file, skinsData);

            PetsData petsData = new PetsData();
            for (int i = 1; i < 1000; i++)
            {
                petsData.pets[i] = 0;
            }
            bf.Serialize(file, petsData);

            file.Close();
        }
    }
}
