/*
 * Parses one text command at a time, drives the engine and the scene from it, and writes what the
 * game shows. Run splits the line on spaces and dispatches on the first word. Press and release
 * share the static _pressed object, so a release sends OnMouseUp to whatever the last press found.
 * A click runs press, one frame and release, in that order. The show command reads the current
 * screens, wallet, inventory, reports and analytics and prints one line for each part.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

/// <summary>The host's commands, one a line: wait, touch, press, release, click, show.</summary>
public static class Commands
{
    /// <summary>
    /// Each press sets this, whether or not it finds the object, and every release clears it. When
    /// a press finds nothing it stays null, so the release lifts the touch without sending any
    /// mouse-up.
    /// </summary>
    static GameObject _pressed;

    public static void Run(string line, TextWriter output)
    {
        // Repeated spaces give no empty words, so "touch  3 4" parses like "touch 3 4". A line of
        // only spaces gives no words and falls into the empty case.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (words.Length == 0 ? "" : words[0])
        {
            case "":
                break;
            case "wait":
                // Numbers are parsed with the invariant culture, so "0.5" reads the same under any
                // machine locale. A command missing its argument throws IndexOutOfRangeException
                // out of Run, and a word that is not a number throws FormatException.
                Engine.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
                break;
            case "touch":
                Input.SetTouch(new Vector2(float.Parse(words[1], CultureInfo.InvariantCulture), float.Parse(words[2], CultureInfo.InvariantCulture)));
                break;
            case "press":
                Press(words[1], output);
                break;
            case "release":
                Release();
                break;
            case "click":
                // The release runs only when the press found the object. The frame in between lets
                // the game run once with the finger down before the lift.
                if (Press(words[1], output))
                {
                    Engine.Frame();
                    Release();
                }
                break;
            case "show":
                Show(output);
                break;
            default:
                output.WriteLine("unknown command: " + line);
                break;
        }
    }

    // The finger goes down at the middle of the screen, on the object.
    static bool Press(string name, TextWriter output)
    {
        _pressed = GameObject.Find(name);
        if (_pressed == null)
        {
            output.WriteLine("no active object named " + name);
            return false;
        }
        // This is integer division, so a 1081 by 1920 screen puts the touch at (540, 960).
        Input.SetTouch(new Vector2(Screen.width / 2, Screen.height / 2));
        _pressed.SendMessage("OnMouseDown");
        return true;
    }

    // As in Unity, the frame's FixedUpdate sees the touch end before the lift's OnMouseUp, and
    // the next frame has no touch.
    static void Release()
    {
        Input.Lift();
        Engine.Frame();
        // This is skipped when the frame just run deactivated the object or one of its parents, so
        // a button that hid itself on the press gets no mouse-up.
        if (_pressed != null && _pressed.activeInHierarchy)
            _pressed.SendMessage("OnMouseUp");
        _pressed = null;
    }

    /// <summary>What a player reads off the screens, and what reached the services.</summary>
    static void Show(TextWriter output)
    {
        GameData data = GameData.instance;
        ScreenController screens = data.screencontroller;
        // The order of this array is the order of the names on the screen line. activeSelf reads
        // only each object's own flag, not its parents' flags.
        GameObject[] shown = { screens.Menu_Camera, data.gameScreen, screens.Tutorial_Camera, screens.Pause_Camera, screens.Popup_Camera, screens.PuntuationMenu_Camera,
            screens.Closet_Camera, screens.pachinkoCamera, screens.pachinkoGameCamera, screens.TutorialPachinkoCamera, screens.Transition_Camera, screens.hudCamera };
        output.WriteLine("screen: " + screens.SetScreenEnum + " (" + string.Join(" ", shown.Where(s => s.activeSelf).Select(s => s.name)) + ")" + (Time.timeScale == 0 ? " paused" : ""));
        // The ride line prints only while the game screen is on. Speed negates velocity.y, so a
        // player moving down at -6.04 prints as speed 6.0.
        if (data.gameScreen.activeSelf)
            output.WriteLine("ride: score " + Text(data.scoreFlags.transform.GetChild(0)) + ", flag " + Sprite(data.scoreFlags.gameObject) + ", coins " + Text(data.coinManager.transform.GetChild(0))
                + ", speed " + (-data.playerData.velocity.y).ToString("0.0") + ", " + data.playerData.stateMachine.index_state);
        if (screens.PuntuationMenu_Camera.activeSelf)
        {
            // Children 0 to 3 are the run flag, run score, best flag and best score, in the order
            // Scene builds them. The coins text is looked up by name.
            Transform score = screens.PuntuationMenu_Camera.transform;
            output.WriteLine("score: run " + Sprite(score.GetChild(0).gameObject) + " " + Text(score.GetChild(1)) + ", best " + Sprite(score.GetChild(2).gameObject) + " " + Text(score.GetChild(3))
                + ", coins " + Text(score.Find("coins")));
        }
        if (screens.Closet_Camera.activeSelf)
        {
            Transform spawn = data.closet._startSpawningPos;
            // The slot is the first item whose x lies within 0.05 of the spawn point's x, and it
            // prints as none when no item is there.
            ItemInformation slot = UnityEngine.Object.FindObjectsOfType<ItemInformation>().FirstOrDefault(i => Mathf.Abs(i.transform.position.x - spawn.position.x) < 0.05f);
            GameObject[] descriptions = GameObject.FindGameObjectsWithTag("PetDescription");
            output.WriteLine("closet: " + data.closet._panels + " " + data.closet._selections + ", slot " + (slot == null ? "none" : slot.name + (slot.unlocked == 0 ? " locked" : ""))
                + ", preview hat " + Sprite(data.closet._playerActualHat) + " skin " + Sprite(data.closet._playerActualSkin) + (descriptions.Length > 0 ? ", " + descriptions[0].name : ""));
        }
        InventoryManager inventory = data.inventoryManager;
        output.WriteLine("wallet: " + inventory.globalMoney + " coins, " + inventory.ticktes + " tickets");
        PlayerInventory equipped = inventory.playerInventory;
        output.WriteLine("equipped: hat " + equipped.equipedHat + ", skin " + equipped.equipedSkin + ", pet " + equipped.equipedPet.x + "/" + equipped.equipedPet.y);
        output.WriteLine("unlocked: hats " + Unlocked(inventory._listOfItems) + "; skins " + Unlocked(inventory._listOfSkins) + "; pets " + Unlocked(inventory._listOfPets));
        if (screens.pachinkoGameCamera.activeSelf)
        {
            PatchinkoController pachinko = data.patchinkoLifes.patchinkoController;
            output.WriteLine("pachinko: lives " + data.patchinkoLifes.lifes + ", score " + pachinko.patchinkoScore.text.text + ", colour " + pachinko.patchinkoScore.currentColor);
        }
        string[] popups = { "BuyPopup", "EndPopup", "WinText", "FailText", "ExitPopup", "RewardStar(Clone)" };
        // Each popup name is listed when GameObject.Find returns an object for it, in this array's
        // order.
        output.WriteLine("popups: " + string.Join(" ", popups.Where(p => GameObject.Find(p) != null)));
        output.WriteLine("reports: " + string.Join("; ", Social.reports));
        // Repeated events are counted, and the groups keep the order in which each event first
        // appeared, so events a, b, a print as "a (2 times); b".
        output.WriteLine("analytics: " + string.Join("; ", Analytics.events.GroupBy(e => e).Select(e => e.Key + (e.Count() > 1 ? " (" + e.Count() + " times)" : ""))));
    }

    static string Text(Transform obj)
    {
        return obj.GetComponent<TextMesh>().text;
    }

    static string Sprite(GameObject obj)
    {
        Sprite sprite = obj.GetComponent<SpriteRenderer>().sprite;
        // An empty renderer prints none instead of throwing.
        return sprite == null ? "none" : sprite.name;
    }

    static string Unlocked(GameObject[] items)
    {
        // This prints indices, not names: unlocked values of 1, 0, 1 give "0 2".
        return string.Join(" ", Enumerable.Range(0, items.Length).Where(i => items[i].GetComponent<ItemInformation>().unlocked != 0));
    }
}
