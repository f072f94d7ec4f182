/*
 * These tests drive the closet screen and the rider's wardrobe through a Play session of text
 * commands such as clicks, touches, releases and waits. They then read the game's state through
 * Play.data, Play.Find and saved preferences. Shown gathers the names of the ItemInformation
 * objects, which is how a test reads what the closet's row holds. Swipe builds the commands for
 * one drag.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The closet and the wardrobe on the rider.
public class ClosetTests
{
    /// <summary>
    /// FindObjectsOfType sees only active objects, so items of a hidden tab or a closed closet drop
    /// out, and after leaving for a ride the list is empty.
    /// </summary>
    static string[] Shown()
    {
        return Object.FindObjectsOfType<ItemInformation>().Select(item => item.name).ToArray();
    }

    static string ButtonSprite(string button)
    {
        return Play.Find(button).GetComponent<SpriteRenderer>().sprite.name;
    }

    // A swipe to the left, in steps, over the closet's scroll band: one slot on.
    static string[] Swipe()
    {
        // The finger goes to 900, then 800 and on down to 300 at height 500, which is 600 pixels
        // in seven steps of 0.02 seconds, then lifts. The two-second wait lets the row settle
        // before anything is checked.
        return Enumerable.Range(0, 7).SelectMany(i => new[] { "touch " + (900 - 100 * i) + " 500", "wait 0.02" }).Concat(new[] { "release", "wait 2" }).ToArray();
    }

    [Fact]
    public void TheClosetOpensOnSkinsAndItsButtonsSwitchTabAndPanelRebuildingTheScroll()
    {
        Play play = new Play();
        play.Do("click ButtonShop", "wait 1.5");
        Assert.Equal(ClosetPanels.CHARACTER, Play.data.closet._panels);
        Assert.Equal(21, Shown().Count(name => name.StartsWith("Skin")));
        // On opening, Skins shows sprite _0 and Hats shows _3. After Hats is clicked they read _1
        // and _2, so each button has its own pair of sprites.
        Assert.Equal("buttonsSelection_0", ButtonSprite("ButtonSkins"));
        Assert.Equal("buttonsSelection_3", ButtonSprite("ButtonHats"));

        play.Do("click ButtonHats", "wait 0.1");
        Assert.Equal(11, Shown().Length);
        Assert.All(Shown(), name => Assert.StartsWith("Hat", name));
        Assert.Equal("buttonsSelection_1", ButtonSprite("ButtonSkins"));
        Assert.Equal("buttonsSelection_2", ButtonSprite("ButtonHats"));

        play.Do("click ButtonPetsPanel", "wait 0.1");
        Assert.Equal(new[] { "NoPet(Clone)", "PickCoinsPet(Clone)", "ShieldPet(Clone)" }, Shown().OrderBy(name => name));
        Assert.Null(Play.Find("ButtonHats"));

        // Clicking the open panel again keeps the same three pets. Coming back to the character
        // panel lands on skins, not on the hats tab chosen before.
        play.Do("click ButtonPetsPanel", "wait 0.1");
        Assert.Equal(3, Shown().Length);
        play.Do("click ButtonCharacterPanel", "wait 0.1");
        Assert.Equal(ClosetSelections.SKINS, Play.data.closet._selections);
        Assert.Equal(21, Shown().Length);
    }

    [Fact]
    public void ASwipeSnapsTheRowAndEquipsAnUnlockedItemButNotALockedOne()
    {
        Play play = new Play();
        GameObject[] skins = Play.data.inventoryManager._listOfSkins;
        // Skin 1 and pet 1 are unlocked before the closet opens, while skin 2 stays locked for the
        // second swipe.
        skins[1].GetComponent<ItemInformation>().unlocked = 1;
        Play.data.inventoryManager._listOfPets[1].GetComponent<ItemInformation>().unlocked = 1;
        play.Do("click ButtonShop", "wait 1.5");
        play.Do(Swipe());
        Assert.Contains("slot Skin1(Clone),", play.Do("show"));
        Assert.Equal(1, Play.data.inventoryManager.playerInventory.equipedSkin);
        Assert.Equal(1, PlayerPrefs.GetInt("equipedSkin"));
        Assert.Equal("skin_1", Play.Find("PreviewSkin").GetComponent<SpriteRenderer>().sprite.name);

        play.Do(Swipe());
        Assert.Contains("slot Skin2(Clone) locked,", play.Do("show"));
        // The locked skin is drawn at half alpha, and the equipped skin stays 1.
        Assert.Equal(0.5f, Play.Find("Skin2(Clone)").GetComponent<SpriteRenderer>().color.a);
        Assert.Equal(1, Play.data.inventoryManager.playerInventory.equipedSkin);

        play.Do("click ButtonPetsPanel", "wait 0.1");
        Assert.NotNull(Play.Find("DescriptionNoPet(Clone)"));
        play.Do(Swipe());
        Assert.Equal(new Vector2((int)PetsEnum.SHIELDPET, (int)ShieldPetEnum.AXE), Play.data.inventoryManager.playerInventory.equipedPet);
        Assert.NotNull(Play.Find("DescriptionAxe(Clone)"));

        play.Do("click ButtonPlay", "wait 1.5");
        Assert.Empty(Shown());
        Assert.Equal(1, PlayerPrefs.GetInt("equipedPetPos"));
    }

    [Fact]
    public void TheRiderWearsTheEquippedHatEveryFrameAndAScarfSkinColoursTheScarfTrail()
    {
        Play play = new Play();
        Play.data.inventoryManager.playerInventory.equipedHat = (int)ItemsEnum.REDFLATHAT;
        Play.data.inventoryManager.playerInventory.equipedSkin = (int)SkinsEnum.BUFANDALINK;
        play.Ride();
        play.Do("wait 0.5", "touch 1080 960", "wait 0.1");
        Transform wardrobe = Play.data.playerData.transform.Find("Wardrobe");
        Assert.Equal("_redFlatHat_0", wardrobe.GetComponent<SpriteRenderer>().sprite.name);
        Assert.Equal("_linkBufanda_0", Play.data.playerData.GetComponent<SpriteRenderer>().sprite.name);
        Transform scarf = wardrobe.GetChild(0);
        Assert.True(scarf.gameObject.activeSelf);
        Assert.Equal(0.28f, scarf.GetComponent<TrailRenderer>().material.GetColor("_Color").g);

        // A fresh Play with nothing equipped gives no hat sprite, the base skin and the scarf
        // child switched off.
        play = new Play();
        play.Ride();
        play.Do("wait 0.5");
        wardrobe = Play.data.playerData.transform.Find("Wardrobe");
        Assert.Null(wardrobe.GetComponent<SpriteRenderer>().sprite);
        Assert.Equal("_baseSkin_10", Play.data.playerData.GetComponent<SpriteRenderer>().sprite.name);
        Assert.False(wardrobe.GetChild(0).gameObject.activeSelf);
    }
}
