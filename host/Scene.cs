// Builds the game's scene in code, as Unity would load it: every object, child index, name, tag and
// inspector reference that the scripts look up, the screens, and the prefabs. Art is blank
// placeholder sprites.
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Build is the only public member. Each call creates a new GameData object and a new copy of every
/// screen, and wires them by direct field assignment.
/// </summary>
public static class Scene
{
    public static void Build()
    {
        // One object carries GameData and every manager component, and the GameData fields are
        // pointed at each of them by hand.
        GameObject data = Make("GameData", null);
        GameData gameData = data.AddComponent<GameData>();
        InventoryManager inventory = data.AddComponent<InventoryManager>();
        ScreenController screens = data.AddComponent<ScreenController>();
        gameData.inventoryManager = inventory;
        gameData.screencontroller = screens;
        gameData.saveload = data.AddComponent<SaveLoad>();
        gameData.timeController = data.AddComponent<TimeController>();
        gameData.tracker = data.AddComponent<AnalyticsTracker>();
        gameData.iabManager = data.AddComponent<IABManager>();
        gameData.achievements = data.AddComponent<Achievements>();

        // There are eleven hats and 21 skins, each named after its index and given that index as
        // its position.
        inventory._listOfItems = Enumerable.Range(0, 11).Select(i => Item("Hat" + i, i, 0)).ToArray();
        inventory._listOfSkins = Enumerable.Range(0, 21).Select(i => Item("Skin" + i, i, 0)).ToArray();
        // The three pets pass their own PetsEnum values, and NoPet at position 0 is the one that
        // starts unlocked.
        inventory._listOfPets = new[] { Item("NoPet", 0, PetsEnum.EMPTY), Item("ShieldPet", 1, PetsEnum.SHIELDPET), Item("PickCoinsPet", 2, PetsEnum.PICKCOINSPET) };
        // The coin reward prefab gets a NumberOfCoins child with a TextMesh; the ticket reward
        // prefab gets none.
        inventory._coinReward = Prefab("CoinReward", "Reward");
        Make("NumberOfCoins", inventory._coinReward).AddComponent<TextMesh>();
        inventory._ticketReward = Prefab("TicketReward", "Reward");

        // This must run before the score screen is built below, because that screen shares the
        // flag sprites this step creates.
        BuildGameScreen(gameData, screens);

        // The menu starts active, and every other screen made here starts inactive, so at load the
        // menu is the only screen shown.
        screens.Menu_Camera = Make("Menu", null);
        Button<ButtonPlay>(screens.Menu_Camera, "ButtonPlay");
        Button<ButtonShop>(screens.Menu_Camera, "ButtonShop");

        screens.Pause_Camera = Make("Pause", null, false);
        Button<ContinueButton>(screens.Pause_Camera, "ButtonContinue");
        // The pause screen's exit button has no game script. Its host action sets the screen to
        // POPUP and applies it through ChangeScreen.
        Button<HostButton>(screens.Pause_Camera, "ButtonExit").action = () =>
        {
            screens.SetScreenEnum = ScreenEnum.POPUP;
            screens.ChangeScreen();
        };

        screens.Popup_Camera = Make("Popup", null, false);
        Button<ButtonYes>(screens.Popup_Camera, "ButtonYes");
        Button<ButtonNo>(screens.Popup_Camera, "ButtonNo");

        screens.Transition_Camera = Make("Transition", null, false);
        screens.Transition_Camera.AddComponent<TransitionScript>();
        // The transition's events are registered at 0.5 and 1.0, so MiddleTransition comes before
        // FinishTransition in time.
        Animator transition = screens.Transition_Camera.AddComponent<Animator>();
        transition.AddEvent(0.5f, "MiddleTransition");
        transition.AddEvent(1.0f, "FinishTransition");

        screens.PuntuationMenu_Camera = Make("Score", null, false);
        gameData.finalScore = screens.PuntuationMenu_Camera.AddComponent<FinalScore>();
        // Both objects now hold the same array object, so a flag index names the same sprite on
        // the ride and on the score screen.
        gameData.finalScore.flags = gameData.scoreFlags.flags;
        // These five children must keep this order: Commands.Show reads the first four by index
        // and finds the coins text by name.
        Make("RunFlag", screens.PuntuationMenu_Camera).AddComponent<SpriteRenderer>();
        Make("RunScore", screens.PuntuationMenu_Camera).AddComponent<TextMesh>();
        Make("BestFlag", screens.PuntuationMenu_Camera).AddComponent<SpriteRenderer>();
        Make("BestScore", screens.PuntuationMenu_Camera).AddComponent<TextMesh>();
        Make("coins", screens.PuntuationMenu_Camera).AddComponent<TextMesh>();
        Button<ButtonPlay>(screens.PuntuationMenu_Camera, "ButtonPlay");
        Button<ButtonOpenPachinko>(screens.PuntuationMenu_Camera, "ButtonOpenPachinko");
        Button<ButtonShop>(screens.PuntuationMenu_Camera, "ButtonShop");

        screens.Tutorial_Camera = Make("Tutorial", null, false);
        screens.Tutorial_Camera.AddComponent<Animator>();
        screens.Tutorial_Camera.AddComponent<TutorialController>();
        Make("Hand", screens.Tutorial_Camera).AddComponent<SpriteRenderer>();

        screens.powerUpCamera = Make("PowerUps", null, false);
        // The closet, lobby and pachinko builders each make their own screen and set it on
        // ScreenController and GameData. BuildPachinko also builds the HUD.
        BuildCloset(gameData, screens);
        BuildLobby(gameData, screens);
        BuildPachinko(gameData, screens);

        screens.TutorialPachinkoCamera = Make("PachinkoTutorial", null, false);
        screens.TutorialPachinkoCamera.AddComponent<PachinkoTutorial>();
        // The pachinko tutorial's FinishTutorial event is registered at 3.0.
        screens.TutorialPachinkoCamera.AddComponent<Animator>().AddEvent(3.0f, "FinishTutorial");
    }

    /// <summary>
    /// Builds the ride under one inactive GameScreen object. It holds the player with its
    /// colliders, effects and pets, the obstacle generator, the borders, the avalanche, the
    /// scrolling floor, and the score and coin displays.
    /// </summary>
    static void BuildGameScreen(GameData gameData, ScreenController screens)
    {
        GameObject gameScreen = Make("GameScreen", null, false);
        // The same object is stored on both GameData and ScreenController.
        gameData.gameScreen = screens.GameScreen = gameScreen;
        screens.Main_Camera = Make("Main_Camera", gameScreen);
        screens.Main_Camera.AddComponent<Animator>();
        gameData.gameCamera = screens.Main_Camera.AddComponent<GameCamera>();

        GameObject player = Make("Player", gameScreen);
        player.AddComponent<SpriteRenderer>();
        // Gravity is off on the player's body, so whatever moves it must set its velocity. Show
        // reads that velocity as the ride speed.
        player.AddComponent<Rigidbody2D>().gravityScale = 0;
        PlayerData playerData = gameData.playerData = player.AddComponent<PlayerData>();
        Make("BoardSound", player).AddComponent<AudioSource>();
        Make("DraftSound", player).AddComponent<AudioSource>();
        // The magnet area starts inactive. Its trigger circle of radius 3 is far larger than the
        // player's own 0.5 colliders.
        GameObject iman = Make("Iman", player, false);
        iman.AddComponent<TriggerIman>();
        Circle(iman, 3, true);
        // The Player tag sits on this child, not on the player root. The child has a solid 0.5 box
        // and a 0.5 circle that starts disabled.
        GameObject collider = Make("Collider", player);
        collider.tag = "Player";
        Box(collider, 0.5f, 0.5f, false);
        Circle(collider, 0.5f, false).enabled = false;
        GameObject snowball = Make("Snowball", player, false);
        Make("Snowballpick", snowball).AddComponent<ParticleSystem>();
        Make("SnowStars", snowball).AddComponent<ParticleSystem>();
        GameObject trails = Make("Trails", player);
        foreach (string trail in new[] { "CenterTrail", "RightTrail", "LeftTrail" })
            Make(trail, trails).AddComponent<TrailRenderer>();
        Make("BonusTrail", player).AddComponent<ParticleSystem>();
        Make("ImanParticles", player).AddComponent<ParticleSystem>();
        PetController pets = Make("PetController", player).AddComponent<PetController>();
        // Each pet type gets one prefab, held in a single-element array.
        pets._prefabsShieldPetControllerList = new[] { ShieldPetPrefab() };
        pets._prefabsPickCoinsPetList = new[] { PickCoinsPetPrefab() };
        Make("GroupParticleSystem", player);
        GameObject wardrobe = Make("Wardrobe", player);
        wardrobe.AddComponent<SpriteRenderer>();
        Wardrobe clothes = wardrobe.AddComponent<Wardrobe>();
        // Every public Sprite[] field of Wardrobe gets 21 blank sprites named after the field, so
        // a field X holds X_0 to X_20. Fields of other types are left alone.
        foreach (FieldInfo field in typeof(Wardrobe).GetFields().Where(f => f.FieldType == typeof(Sprite[])))
            field.SetValue(clothes, Sprites(field.Name, 21));
        Make("Bufanda", wardrobe).AddComponent<TrailRenderer>();
        playerData.estela = Make("Estela", player);
        playerData.estela.AddComponent<ParticleSystem>();

        // The generator is a child of the player, 14 units below it, so it moves with the player.
        GroupObstaclesGeneratorData generator = gameData.groupObstacleGeneratorData = Make("GroupObstaclesGenerator", player, true, 0, -14).AddComponent<GroupObstaclesGeneratorData>();
        generator.Max_Faciles = 1;
        generator.Max_Medias = 2;
        // There are three regular groups in easy, medium, hard order, plus one special group. Each
        // group begins with a trigger 0.5 below its origin, and every position is relative to the
        // group.
        generator.arrayGroupObstacles = new[]
        {
            Group("GroupEasy", ("Trigger", 0, -0.5f), ("Coin", 0, -2), ("Coin", 0, -3), ("Coin", 0, -4), ("SmallTree", 1.5f, -6), ("Tree", -1.5f, -6), ("Iman", -3, -8), ("SnowBallPowerUp", 3, -10)),
            Group("GroupMedium", ("Trigger", 0, -0.5f), ("Coin", -2, -3), ("Coin", 2, -3), ("Tree", 0, -6), ("SmallTree", -2, -8), ("SmallTree", 2, -8), ("Iman", 3, -10)),
            Group("GroupHard", ("Trigger", 0, -0.5f), ("Tree", 0, -4), ("Tree", -1.5f, -7), ("Tree", 1.5f, -7), ("SmallTree", 0, -10), ("Coin", 0, -2), ("Coin", -3, -5), ("Coin", 3, -9))
        };
        generator.arrayGroupSpecial = new[] { Group("GroupSnowBall", ("Trigger", 0, -0.5f), ("Tree", -1, -4), ("Tree", 0, -6), ("Tree", 1, -8), ("Coin", 0, -3), ("Coin", 0, -5), ("Coin", 0, -7)) };

        // The borders sit at x -4 and x 4, 8 units apart. The avalanche starts inactive 10 above
        // the screen origin, with a 12 by 1 trigger wide enough to span both borders.
        gameData.borderLeft = Make("BorderLeft", gameScreen, true, -4, 0).AddComponent<Border>();
        gameData.borderRight = Make("BorderRight", gameScreen, true, 4, 0).AddComponent<Border>();
        GameObject avalancha = Make("Avalancha", gameScreen, false, 0, 10);
        Box(avalancha, 12, 1, true);
        gameData.avalancha = avalancha.AddComponent<Avalancha>();

        gameData.floorTreadMill = Make("Floor", gameScreen).AddComponent<ScrollTreadMill>();
        // Three floor pieces sit at y 0, -10 and -20, and each sprite's bounds are 10 tall, so the
        // pieces meet edge to edge.
        gameData.floorTreadMill.aScrolls = Enumerable.Range(0, 3).Select(i => Make("FloorPiece" + i, gameScreen, true, 0, -10 * i)).ToArray();
        foreach (GameObject piece in gameData.floorTreadMill.aScrolls)
            piece.AddComponent<SpriteRenderer>().sprite = new Sprite { name = "floor", bounds = new Bounds(Vector3.zero, new Vector3(12, 10, 0)) };
        GameObject background = Make("Background", gameScreen);
        background.AddComponent<SpriteRenderer>();
        background.AddComponent<Scroll>();

        gameData.coinManager = Make("CoinManager", gameScreen);
        // The coin counter starts at "0". Show reads it as child 0 of CoinManager, so Text must
        // stay the first child.
        Make("Text", gameData.coinManager).AddComponent<TextMesh>().text = "0";
        Make("Particles", gameData.coinManager).AddComponent<ParticleSystem>();
        GameObject flags = Make("ScoreFlags", gameScreen);
        flags.AddComponent<SpriteRenderer>();
        gameData.scoreFlags = flags.AddComponent<ScoreFlags>();
        // Each FlagEnum value gets one named sprite, in the order Enum.GetNames returns the names.
        gameData.scoreFlags.flags = System.Enum.GetNames(typeof(FlagEnum)).Select(flag => new Sprite { name = flag }).ToArray();
        // Text is the first child of ScoreFlags, and Show reads the ride score from child 0.
        Make("Text", flags).AddComponent<TextMesh>();
        Make("Particles1", flags).AddComponent<ParticleSystem>();
        Make("Particles2", flags).AddComponent<ParticleSystem>();
        gameData.destroyerData = Make("Destroyer", gameScreen).AddComponent<DestroyerData>();
    }

    /// <summary>
    /// Builds the inactive closet screen: the panel and category buttons, the preview sprites and
    /// the pet descriptions.
    /// </summary>
    static void BuildCloset(GameData gameData, ScreenController screens)
    {
        GameObject closetScreen = screens.Closet_Camera = Make("Closet", null, false);
        Closet closet = gameData.closet = closetScreen.AddComponent<Closet>();
        // Show finds the current slot by comparing each item's x with this spawn point's x.
        closet._startSpawningPos = Make("ItemsSpawn", closetScreen, true, 0, -3).transform;
        closet._buttonsSelection = Sprites("buttonsSelection", 6);
        closet._characterPanel = Button<ButtonCharacterPanel>(closetScreen, "ButtonCharacterPanel").gameObject;
        closet._petsPanel = Button<ButtonPetsPanel>(closetScreen, "ButtonPetsPanel").gameObject;
        closet._buttonSkins = Button<ButtonSelectSkin>(closetScreen, "ButtonSkins").gameObject;
        closet._buttonsHat = Button<ButtonSelectHat>(closetScreen, "ButtonHats").gameObject;
        closet._buttonsTrail = Button<ButtonSelectTrail>(closetScreen, "ButtonTrails").gameObject;
        closet._playerActualHat = Make("PreviewHat", closetScreen);
        closet._playerActualHat.AddComponent<SpriteRenderer>();
        closet._playerActualSkin = Make("PreviewSkin", closetScreen);
        closet._playerActualSkin.AddComponent<SpriteRenderer>();
        // There are 11 hat sprites and 21 skin sprites, the same counts as the inventory's hat and
        // skin lists.
        closet._playerHats = Sprites("hat", 11);
        closet._playerSkins = Sprites("skin", 21);
        // There are five description prefabs, each tagged PetDescription, which is the tag Show
        // searches for.
        closet._petsDescriptions = new[] { "Magnemite", "Magneton", "Axe", "Chainsaw", "NoPet" }.Select(pet => Prefab("Description" + pet, "PetDescription")).ToArray();
        closet._petsDescriptionSpawnPos = Make("DescriptionSpawn", closetScreen, true, 0, 2).transform;
        Button<ButtonPlay>(closetScreen, "ButtonPlay");
    }

    static void BuildLobby(GameData gameData, ScreenController screens)
    {
        // The lobby is placed at x -100 and the pachinko board at x 100, so the two are 200 units
        // apart and away from the ride at the origin.
        GameObject lobbyScreen = screens.pachinkoCamera = Make("PachinkoLobby", null, false, -100, 0);
        LobbyMenu lobby = gameData.lobbyMenu = lobbyScreen.AddComponent<LobbyMenu>();
        // Five ball spawn points run from x -2 to 2, one unit apart, 5 above the lobby's origin.
        lobby._spawnBallpositions = Enumerable.Range(0, 5).Select(i => Make("BallSpawn" + i, lobbyScreen, true, i - 2, 5)).ToArray();
        lobby._ball = Prefab("LobbyBall", "Untagged");
        lobby._ball.AddComponent<SpriteRenderer>();
        lobby._ball.AddComponent<Rigidbody2D>();
        Circle(lobby._ball, 0.2f, false);
        lobby._ball.AddComponent<PatchinkoBola>();
        lobby._popUp = Make("BuyPopup", lobbyScreen, false);
        // The four buy buttons share one script and differ only in _typeOfBuy.
        Button<ButtonBuyTicket>(lobby._popUp, "ButtonBuyOne")._typeOfBuy = TypeOfBuy.ONETICKET;
        Button<ButtonBuyTicket>(lobby._popUp, "ButtonBuyFive")._typeOfBuy = TypeOfBuy.FIVETICKETS;
        Button<ButtonBuyTicket>(lobby._popUp, "ButtonBuyFifteen")._typeOfBuy = TypeOfBuy.FIFTEENTICKETS;
        Button<ButtonBuyTicket>(lobby._popUp, "ButtonBuyFifty")._typeOfBuy = TypeOfBuy.FIFTYTICKETS;
        lobby._buttonPlay = Button<ButtonPlayPachinko>(lobbyScreen, "ButtonPlayPachinko").gameObject;
        GameObject machine = Make("TicketsMachine", lobbyScreen);
        machine.AddComponent<TextMesh>();
        machine.AddComponent<TicketsMachine>();
        // This is a 20 by 1 trigger, 5 below the lobby origin, tagged LobbyBall.
        GameObject zone = Make("LobbyZone", lobbyScreen, true, 0, -5);
        zone.tag = "LobbyBall";
        Box(zone, 20, 1, true);
        Button<ButtonShop>(lobbyScreen, "ButtonShop");
    }

    /// <summary>
    /// Builds the pachinko board, then the HUD. Every part of the board is placed relative to the
    /// board.
    /// </summary>
    static void BuildPachinko(GameData gameData, ScreenController screens)
    {
        GameObject board = screens.pachinkoGameCamera = Make("Pachinko", null, false, 100, 0);
        PatchinkoController controller = board.AddComponent<PatchinkoController>();

        GameObject scoreObject = Make("PatchinkoScore", board);
        scoreObject.AddComponent<AudioSource>();
        PatchinkoScore score = controller.patchinkoScore = scoreObject.AddComponent<PatchinkoScore>();
        score.text = Make("ScoreText", scoreObject).AddComponent<TextMesh>();
        score._barraCarga = Make("Bar", scoreObject).AddComponent<Image>();
        // The three particle systems are kept in yellow, orange, red order.
        score.aParticleSystem = new[] { "Yellow", "Orange", "Red" }.Select(colour => Make(colour + "Particles", scoreObject).AddComponent<ParticleSystem>()).ToArray();

        // The lane: a ball that leaves it brings the next one onto the spring.
        GameObject lane = Make("Lane", board, true, 4, 0);
        Box(lane, 1, 10, true);
        // GameData and the controller share one PatchinkoLifes, and it points back at the
        // controller.
        PatchinkoLifes lifes = gameData.patchinkoLifes = controller.patchinkoLifes = lane.AddComponent<PatchinkoLifes>();
        lifes.patchinkoController = controller;
        // The spawn point sits on the eject trigger's position, and the eject point sits on the
        // spring trigger's position, (4, -3.5).
        lifes._ballSpawnPoint = Make("BallSpawn", board, true, -8, 0).transform;
        lifes._ballEjectSpawnPoint = Make("BallEject", board, true, 4, -3.5f).transform;
        lifes._starSpawnPos = Make("StarSpawn", board, true, 0, 0).transform;
        lifes.patchinkoBola = Prefab("PatchinkoBall", "PatchinkoBall");
        lifes.patchinkoBola.AddComponent<SpriteRenderer>();
        // With gravity at 0, the ball travels straight up the lane until the Deflector's trigger
        // sets gravityScale to 1. For example, an upward speed of 10 becomes a leftward speed of 3
        // with no vertical speed, and from there the ball falls.
        lifes.patchinkoBola.AddComponent<Rigidbody2D>().gravityScale = 0;
        Circle(lifes.patchinkoBola, 0.2f, false);
        controller.patchinkoBola = lifes.patchinkoBola.AddComponent<PatchinkoBola>();
        // The reward star's EndStar event is registered at 1.0, and the star is marked as the
        // end-of-game star.
        lifes._rewardStar = Prefab("RewardStar", "Untagged");
        lifes._rewardStar.AddComponent<SpriteRenderer>();
        lifes._rewardStar.AddComponent<Animator>().AddEvent(1.0f, "EndStar");
        lifes._rewardStar.AddComponent<RewardStar>()._isEndPachinko = true;
        // The end popup holds both the win text and the fail text. Show lists each by name when
        // Find returns it.
        lifes._popUpEndPachinko = Make("EndPopup", board, false);
        Make("WinText", lifes._popUpEndPachinko).AddComponent<TextMesh>().text = "You win!";
        Make("FailText", lifes._popUpEndPachinko).AddComponent<TextMesh>().text = "Try again";
        // Replay reuses the play script with _isReplay set. The closet button is a ButtonShop
        // marked to leave pachinko.
        Button<ButtonPlayPachinko>(lifes._popUpEndPachinko, "ButtonReplay")._isReplay = true;
        Button<ButtonShop>(lifes._popUpEndPachinko, "ButtonCloset")._isPachinkoLeave = true;

        // New balls wait at the spawn point; the eject trigger there puts the first onto the spring.
        GameObject eject = Make("EjectTrigger", board, true, -8, 0);
        Box(eject, 1, 1, true);
        controller.patchinkoTrigger = eject.AddComponent<PatchinkoTrigger>();
        controller.patchinkoTrigger.patchinkoController = controller;
        // The spring is kinematic with gravity off, so physics forces do not move it.
        GameObject spring = Make("Spring", board, true, 4, -4);
        Rigidbody2D springBody = spring.AddComponent<Rigidbody2D>();
        springBody.isKinematic = true;
        springBody.gravityScale = 0;
        controller.patchinkoSpringData = spring.AddComponent<PatchinkoSpringData>();
        // The spring's trigger is 0.6 tall at y -3.5, half a unit above the spring.
        GameObject springTrigger = Make("SpringTrigger", board, true, 4, -3.5f);
        Box(springTrigger, 1, 0.6f, true);
        springTrigger.AddComponent<PatchinkoSpringTrigger>().patchinkospring = controller.patchinkoSpringData;
        // At (4, 4) the deflector is at the top of the lane, since the lane's 10-tall box centred
        // at y 0 spans y -5 to 5.
        GameObject deflector = Make("Deflector", board, true, 4, 4);
        Box(deflector, 1, 1, true);
        deflector.AddComponent<Deflector>();

        // Zone i sits at x i - 5, so the eight zones run from -5 to 2 at y -3, each tagged with
        // its own name. LittleScore appears three times, and BigScore and Destroyer twice each.
        string[] zones = { "LittleScore", "BigScore", "Bolax2", "LittleScore", "Destroyer", "BigScore", "LittleScore", "Destroyer" };
        for (int i = 0; i < zones.Length; i++)
        {
            GameObject zone = Make(zones[i], board, true, i - 5, -3);
            zone.tag = zones[i];
            Box(zone, 0.6f, 0.5f, true);
            // Only LittleScore and BigScore end in "Score", so only they get a score trigger and
            // particles. Bolax2 and Destroyer zones keep just their tag and trigger box.
            if (zones[i].EndsWith("Score"))
            {
                zone.AddComponent<PatchinkoTriggerScore>().patchinkoScore = score;
                Make("Particles", zone).AddComponent<ParticleSystem>();
            }
        }
        // A wide trigger tagged Destroyer at y -7 catches balls that miss the zones. The
        // BallDestroyer below it at y -9 holds the PatchinkoDestroyer script.
        GameObject bottom = Make("Destroyer", board, true, 0, -7);
        bottom.tag = "Destroyer";
        Box(bottom, 20, 1, true);
        GameObject destroyer = Make("BallDestroyer", board, true, 0, -9);
        Box(destroyer, 20, 1, true);
        destroyer.AddComponent<PatchinkoDestroyer>();
        // Three bouncer pins sit at x -2, 0 and 2, each with a StopAnimation event at 0.3.
        foreach (float x in new[] { -2f, 0f, 2f })
        {
            GameObject pin = Make("Pin", board, true, x, 1);
            pin.AddComponent<AudioSource>();
            pin.AddComponent<Animator>().AddEvent(0.3f, "StopAnimation");
            Circle(pin, 0.3f, false);
            pin.AddComponent<PatchinkoObstacle>()._isBouncer = true;
        }

        GameObject exitPopup = Make("ExitPopup", board, false);
        Button<ButtonYesExitPachinko>(exitPopup, "ButtonYesExitPachinko");
        Button<ButtonNoExitPachinko>(exitPopup, "ButtonNoExitPachinko");

        // The HUD is built here because its ButtonNo action captures the board's exit popup, which
        // is a local variable of this method.
        screens.hudCamera = Make("Hud", null, false);
        screens.hudCamera.AddComponent<hudMenu>();
        Make("coins", screens.hudCamera).AddComponent<TextMesh>();
        Make("tickets", screens.hudCamera).AddComponent<TextMesh>();
        Make("ParticleSystemCoins", screens.hudCamera).AddComponent<ParticleSystem>();
        Make("FeedBackTicket", screens.hudCamera).AddComponent<ParticleSystem>();
        Make("FeedBackTicketBought", screens.hudCamera).AddComponent<ParticleSystem>();
        // The bar's start and end marks sit 4 units apart at y 8, and the progression bar starts
        // at the start mark.
        Make("BarStart", screens.hudCamera, true, -2, 8);
        Make("BarEnd", screens.hudCamera, true, 2, 8);
        Make("Particles", Make("CoinsProgressionBar", screens.hudCamera, true, -2, 8)).AddComponent<ParticleSystem>();
        Button<HostButton>(screens.hudCamera, "ButtonNo").action = () => exitPopup.SetActive(true);
    }

    /// <summary>
    /// The object is parented first and then positioned, so x and y are relative to the parent, or
    /// to the world for a root object. The active flag is applied last.
    /// </summary>
    static GameObject Make(string name, GameObject parent, bool active = true, float x = 0, float y = 0)
    {
        GameObject obj = new GameObject(name);
        if (parent != null)
            obj.transform.parent = parent.transform;
        obj.transform.localPosition = new Vector3(x, y, 0);
        obj.SetActive(active);
        return obj;
    }

    /// <summary>
    /// Makes a root object, passes it to Engine.Prefab, and tags whatever that returns.
    /// </summary>
    static GameObject Prefab(string name, string tag)
    {
        GameObject prefab = Engine.Prefab(Make(name, null));
        prefab.tag = tag;
        return prefab;
    }

    /// <summary>
    /// Every button gets a sprite renderer and an audio source beside its script. The method
    /// returns the script so the caller can set its fields.
    /// </summary>
    static T Button<T>(GameObject parent, string name) where T : Component, new()
    {
        GameObject button = Make(name, parent);
        button.AddComponent<SpriteRenderer>();
        button.AddComponent<AudioSource>();
        return button.AddComponent<T>();
    }

    /// <summary>
    /// Creates blank sprites named name_i, so Sprites("hat", 11) gives hat_0 to hat_10.
    /// </summary>
    static Sprite[] Sprites(string name, int count)
    {
        return Enumerable.Range(0, count).Select(i => new Sprite { name = name + "_" + i }).ToArray();
    }

    /// <summary>
    /// The size is the collider's full width and height.
    /// </summary>
    static BoxCollider2D Box(GameObject obj, float width, float height, bool trigger)
    {
        BoxCollider2D box = obj.AddComponent<BoxCollider2D>();
        box.size = new Vector2(width, height);
        box.isTrigger = trigger;
        return box;
    }

    static CircleCollider2D Circle(GameObject obj, float radius, bool trigger)
    {
        CircleCollider2D circle = obj.AddComponent<CircleCollider2D>();
        circle.radius = radius;
        circle.isTrigger = trigger;
        return circle;
    }

    /// <summary>
    /// Makes an item prefab tagged Reward, where position is the item's index in its list.
    /// </summary>
    static GameObject Item(string name, int position, PetsEnum pet)
    {
        GameObject item = Prefab(name, "Reward");
        item.AddComponent<SpriteRenderer>();
        ItemInformation information = item.AddComponent<ItemInformation>();
        // Only the enum of the item's own kind is read: a hat's, a skin's or a pet's.
        information._thisItemEnum = (ItemsEnum)position;
        information._thisSkinsEnum = (SkinsEnum)position;
        information._thisPetEnum = pet;
        information._prefabPosition = position;
        // Only position 0 starts unlocked, which means Hat0, Skin0 and NoPet.
        information._unlocked = position == 0 ? 1 : 0;
        return item;
    }

    static ShieldPetController ShieldPetPrefab()
    {
        GameObject pet = Prefab("ShieldPetController", "Untagged");
        ShieldPetController shield = pet.AddComponent<ShieldPetController>();
        // Makes three orb children, Orb0 to Orb2, and keeps their ShieldPet scripts in orb order.
        shield.petList = Enumerable.Range(0, 3).Select(i => Make("Orb" + i, pet)).Select(orb =>
        {
            orb.AddComponent<SpriteRenderer>();
            return orb.AddComponent<ShieldPet>();
        }).ToArray();
        return shield;
    }

    static PickCoinsPet PickCoinsPetPrefab()
    {
        GameObject pet = Prefab("PickCoinsPet", "Untagged");
        pet.AddComponent<SpriteRenderer>();
        // The coin pet gets a trigger circle of radius 5.
        Circle(pet, 5, true);
        return pet.AddComponent<PickCoinsPet>();
    }

    // An obstacle group: the trigger that spawns the next group, trees (a Tree is solid, a
    // SmallTree a trigger), coins and power-ups.
    static GroupObstacles Group(string name, params (string part, float x, float y)[] parts)
    {
        GameObject group = Prefab(name, "Untagged");
        // Each part becomes a child at its given offset. An unknown part name gets an empty object
        // with no components.
        foreach ((string part, float x, float y) in parts)
        {
            GameObject obj = Make(part, group, true, x, y);
            switch (part)
            {
                case "Trigger":
                    // The group trigger is 20 wide and thin, so it reaches past both borders at x
                    // -4 and 4.
                    Box(obj, 20, 0.5f, true);
                    obj.AddComponent<TriggerGroupObstaclesData>();
                    break;
                case "Coin":
                    // Each coin is tagged Collectables and given a kinematic body and a 0.3
                    // trigger circle.
                    obj.tag = "Collectables";
                    obj.AddComponent<SpriteRenderer>();
                    obj.AddComponent<AudioSource>();
                    obj.AddComponent<Rigidbody2D>().isKinematic = true;
                    Circle(obj, 0.3f, true);
                    // Each coin owns an inactive Flash child, and the two hold references to each
                    // other. The flash's ObjectDestroy event is registered at 0.3.
                    GameObject flash = Make("Flash", obj, false);
                    flash.AddComponent<SpriteRenderer>();
                    flash.AddComponent<Animator>().AddEvent(0.3f, "ObjectDestroy");
                    flash.AddComponent<Flash>().coin = obj;
                    obj.AddComponent<Coin>().flash = flash;
                    break;
                case "Tree":
                case "SmallTree":
                    obj.AddComponent<SpriteRenderer>();
                    obj.AddComponent<AudioSource>();
                    obj.AddComponent<Animator>();
                    Box(obj, 0.6f, 0.6f, part == "SmallTree");
                    obj.AddComponent<FallObstacleData>();
                    break;
                case "Iman":
                case "SnowBallPowerUp":
                    obj.AddComponent<SpriteRenderer>();
                    obj.AddComponent<AudioSource>();
                    Circle(obj, 0.4f, true);
                    Make("Glow", obj).AddComponent<SpriteRenderer>();
                    // Magnets and snowball power-ups share the same shape and glow; only their
                    // scripts differ.
                    if (part == "Iman")
                        obj.AddComponent<Iman>();
                    else
                        obj.AddComponent<SnowBallPowerUp>();
                    break;
            }
        }
        // The GroupObstacles script is added after every part exists. The method returns the
        // script, not the object.
        return group.AddComponent<GroupObstacles>();
    }
}
