/*
 * Builds each game scene in code. The static constructor maps build indices to builder methods.
 * Each builder creates the scene's objects at world positions, adds the components that scripts
 * look up by type or name, and fills the public fields those scripts read. Objects that a script
 * shows later are often created active, given their children, and then switched off. Indices 6 and
 * 8 share one flight layout.
 */
using System;
using System.Collections.Generic;
using Anima2D;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// One builder for each build index: lays out the scene's objects and wires the fields that the
/// scripts read, as the Unity scene would. Sprites are blank placeholders.
/// </summary>
public static partial class Host
{
    /// <summary>The ad server that the main menu's LoadImage asks: the stand-in on loopback.</summary>
    public static string adServer = "http://127.0.0.1:8000";

    static Host()
    {
        // A static constructor runs before the first use of any Host member, such as Start, so
        // this table is filled before any scene loads.
        SceneManager.builders[0] = MainMenuScene;
        SceneManager.builders[10] = LoadingScene;
        SceneManager.builders[1] = LevelMapScene;
        SceneManager.builders[2] = PassportScene;
        SceneManager.builders[3] = SecurityScene;
        SceneManager.builders[5] = HangarScene;
        SceneManager.builders[6] = FlightScene;
        SceneManager.builders[8] = FlightScene;
        SceneManager.builders[9] = BaggageClaimScene;
    }

    /// <summary>
    /// x and y set position, not localPosition, so they are world coordinates whatever the parent
    /// is. z is always 0.
    /// </summary>
    static GameObject Obj(string name, float x = 0, float y = 0, GameObject parent = null)
    {
        var g = new GameObject(name);
        g.transform.parent = parent?.transform;
        g.transform.position = new Vector3(x, y, 0);
        return g;
    }

    /// <summary>
    /// Returns the object, so it can be switched off inline while being stored in a field or list.
    /// </summary>
    static GameObject Off(this GameObject g)
    {
        g.SetActive(false);
        return g;
    }

    static GameObject Sprite(string name, float x, float y, GameObject parent = null)
    {
        var g = Obj(name, x, y, parent);
        // Each object gets a new blank Sprite named after it. Two objects share a Sprite only
        // where a builder copies one, as the baggage claim does.
        g.AddComponent<SpriteRenderer>().sprite = new Sprite { name = name };
        return g;
    }

    /// <summary>A sprite with a w by h BoxCollider2D, enabled or not.</summary>
    static GameObject Box(string name, float x, float y, float w, float h, bool on = true, GameObject parent = null)
    {
        var g = Sprite(name, x, y, parent);
        var box = g.AddComponent<BoxCollider2D>();
        box.size = new Vector2(w, h);
        // Passing on = false creates the collider disabled, so a script can enable it later. The
        // level map's four later stages and the hangar's tool buttons start this way.
        box.enabled = on;
        return g;
    }

    static GameObject Button(string name, float x, float y, Action onClick, GameObject parent = null)
    {
        var g = Sprite(name, x, y, parent);
        // The click command invokes this listener once per click, and only while the Button is
        // interactable.
        g.AddComponent<Button>().onClick.AddListener(onClick);
        return g;
    }

    /// <summary>A button off screen to the right, its Animator off, that a script slides in.</summary>
    static GameObject SlideIn(string name, Action onClick)
    {
        // x = 10 lies beyond the right edge of the default camera at x = 0, whose half width is 5
        // × 1.5 = 7.5.
        var g = Button(name, 10, 0, onClick);
        g.AddComponent<Animator>().enabled = false;
        return g;
    }

    static GameObject Prefab(string name, string tag = "Untagged")
    {
        // The tag set here is how later code separates these copies: Red, Green or Blue bags in
        // security, plane for flight traffic, bag at the claim.
        var g = GameObject.Prefab(name);
        g.tag = tag;
        g.AddComponent<SpriteRenderer>().sprite = new Sprite { name = name };
        return g;
    }

    static void Sounds(params string[] names)
    {
        // Each name gets its own object holding one AudioSource.
        foreach (var name in names) Obj(name).AddComponent<AudioSource>();
    }

    /// <summary>What randomSound plays: "Task Completion", one of A1 to A13, and "task".</summary>
    static void Rewards()
    {
        Obj("Task Completion").AddComponent<ParticleSystem>();
        for (int i = 1; i <= 13; i++) Sounds("A" + i);
        Sounds("task");
    }

    static GameObject MainCamera(float x = 0)
    {
        var g = Obj("Main Camera");
        g.tag = "MainCamera";
        // z = -10 puts the camera in front of the z = 0 plane that every object uses. The flight
        // passes x = 20 to centre on its layout.
        g.transform.position = new Vector3(x, 0, -10);
        g.AddComponent<Camera>();
        return g;
    }

    static void MainMenuScene()
    {
        var menu = MainCamera().AddComponent<MainMenu>();
        menu.btnPlay = Button("btnPlay", 0, -1.5f, menu.btnPlayButton);
        menu.position = Obj("position", -8.5f, 2.5f);
        menu.exitPopup = Sprite("exitPopup", 0, 0.5f);
        // The Yes and No boxes are children of the popup, so hiding the popup after they exist
        // hides them too. The policy popup's OK button works the same way.
        menu.btnYes = Box("btnYes", -1.5f, -0.5f, 2, 1, parent: menu.exitPopup);
        menu.btnNo = Box("btnNo", 1.5f, -0.5f, 2, 1, parent: menu.exitPopup);
        menu.exitPopup.SetActive(false);
        menu.policy = Sprite("policy", 0, 0.5f);
        Button("OK", 0, -2.5f, menu.PolicyOk, menu.policy);
        menu.policy.SetActive(false);
        menu.policyBtn = Button("policyBtn", 6.5f, -4.2f, menu.PolicyBtn);
        menu.bags = new List<GameObject>();
        for (int i = 1; i <= 9; i++) menu.bags.Add(Prefab("bag" + i));
        var music = Obj("bgSound");
        music.AddComponent<AudioSource>();
        music.AddComponent<BgSoundController>();
        Sounds("letsplay");
        Sprite("sparkle", -5, 3).AddComponent<BlinkEffect>();
        var mesh = Obj("plane mesh", 5, 3);
        mesh.AddComponent<SpriteMeshInstance>();
        mesh.AddComponent<BlinkEffectMesh>();
        // adServer is read each time the main menu is built, so setting it before Start changes
        // where LoadImage sends its request.
        Obj("ad").AddComponent<LoadImage>().server = adServer;
    }

    static void LoadingScene()
    {
        var bar = Sprite("fillBar", -3.27f, -3);
        // The loading bar starts with zero width and 0.5 height.
        bar.GetComponent<SpriteRenderer>().size = new Vector2(0, 0.5f);
        MainCamera().AddComponent<Loading>().fillBar = bar;
    }

    static void LevelMapScene()
    {
        var map = MainCamera().AddComponent<levelSelection>();
        map.box = Sprite("box", 0, 2.5f);
        // Stage boxes sit 3 apart along y = -1.5. Only the passport's collider starts enabled, and
        // each later stage has a lock sprite at the same point.
        map.passport = Box("passport", -6, -1.5f, 2.2f, 2.2f);
        map.securityChecking = Box("securityChecking", -3, -1.5f, 2.2f, 2.2f, false);
        map.hangerClean = Box("hangerClean", 0, -1.5f, 2.2f, 2.2f, false);
        map.planeInterior = Box("planeInterior", 3, -1.5f, 2.2f, 2.2f, false);
        map.bagsReceiving = Box("bagsReceiving", 6, -1.5f, 2.2f, 2.2f, false);
        map.lockSecurity = Sprite("lockSecurity", -3, -1.5f);
        map.lockHanger = Sprite("lockHanger", 0, -1.5f);
        map.lockInterior = Sprite("lockInterior", 3, -1.5f);
        map.lockBagsReceive = Sprite("lockBagsReceive", 6, -1.5f);
        map.btnBack = Box("btnBack", -6.5f, 4, 1, 1);
        // Unlike btnBack, btnNext is a plain sprite with no collider.
        map.btnNext = Sprite("btnNext", 6.5f, 4);
        Sounds("click");
    }

    static void PassportScene()
    {
        var desk = MainCamera().AddComponent<PassportCounter>();
        var walk = Obj("CharacterManager").AddComponent<CharacterManager>();
        // The desk and the walk script point at each other. PassportCounter's Start starts
        // catWalking on characterManager, so this link must be set before the first frame.
        desk.characterManager = walk;
        walk.passportCounter = desk;
        // The desk comes first, then three queue slots 2 apart.
        walk.positions = new List<GameObject> { Obj("desk", -2, 1.2f), Obj("queue 1", 1, 0.8f), Obj("queue 2", 3, 0.8f), Obj("queue 3", 5, 0.8f) };
        walk.myCharacters = new List<GameObject>();
        desk.characterData = new List<GameObject>();
        // Travellers and cards share an index. PassportCounter shows characterData[0] and removes
        // it after each payment, so the cards are used in this name order.
        foreach (var name in new[] { "JERRY", "BOB", "JIMMY", "CHERRY" })
        {
            // Travellers start hidden at x = 9, past the right edge of the screen.
            var traveller = Sprite("traveller " + name, 9, 0.8f);
            traveller.AddComponent<Animator>();
            walk.myCharacters.Add(traveller.Off());
            var card = Obj("card " + name, -2.5f, 3.5f);
            card.AddComponent<Text>().text = name;
            desk.characterData.Add(card.Off());
        }
        desk.passport = Sprite("passport", -5.5f, 3).Off();
        desk.ticket = Obj("ticket", 2, 3.5f);
        var typed = desk.ticket.AddComponent<Text>();
        // The Text component is taken while the ticket is still active, and each key writes to it
        // even after the ticket is hidden.
        desk.ticket.SetActive(false);
        desk.cashColider = Box("cash", 5.5f, 3, 1.5f, 1).Off();
        desk.keyboard = Obj("keyboard", 0, -3.5f);
        // < is Backspace and > is Enter, which type nothing.
        var rows = new[] { "QWERTYUIOP", "ASDFGHJKL<", "ZXCVBNM>" };
        for (int r = 0; r < rows.Length; r++)
            for (int i = 0; i < rows[r].Length; i++)
            {
                var letter = rows[r][i].ToString();
                var name = letter == "<" ? "Backspace" : letter == ">" ? "Enter" : letter;
                // Keys are 1 apart across and 0.9 apart down. For example, Q sits at (-4.5, -2.6),
                // A at (-4.5, -3.5) and Z at (-4.5, -4.4).
                var key = Box(name, -4.5f + i, -2.6f - 0.9f * r, 0.9f, 0.8f, parent: desk.keyboard).AddComponent<KeyboardButtonScript>();
                key.ticketTextPlace = typed;
                // name differs from letter only for < and >, so Backspace and Enter get an empty
                // string.
                key.typingLeter = name == letter ? letter : "";
                key.passportCounter = desk;
                key.ticketText = desk.ticket;
                key.characterManager = walk;
            }
        desk.keyboard.SetActive(false);
        // The slide-in button calls the character manager's finishClicked, not a desk method.
        SlideIn("Right", walk.finishClicked);
        Sounds("click");
        Rewards();
    }

    static void SecurityScene()
    {
        var sorting = MainCamera().AddComponent<BagSorting>();
        // Bag i takes the tag bins[i % 3]. So Bag1, Bag4 and Bag7 are Red, Bag2, Bag5 and Bag8 are
        // Green, and Bag3, Bag6 and Bag9 are Blue.
        var bins = new[] { ("Red", -5f), ("Green", -2.5f), ("Blue", 3.5f) };
        sorting.bags = new List<GameObject>();
        for (int i = 0; i < 9; i++)
        {
            var bag = Prefab("Bag" + (i + 1), bins[i % 3].Item1);
            // These are 3D BoxColliders. With the 0.6 scale, each 1.2 box covers 0.72 by 0.72.
            bag.AddComponent<BoxCollider>().size = new Vector3(1.2f, 1.2f, 1);
            bag.transform.localScale = new Vector3(0.6f, 0.6f, 1);
            sorting.bags.Add(bag);
        }
        sorting.bagsPosition = Obj("bagsPosition", 0, 5);
        // Only the score's object is hidden; scoreText still refers to its Text component.
        sorting.scoreText = Obj("score", 6, 4.3f).Off().AddComponent<Text>();
        Obj("txt").AddComponent<Text>().text = "Drag each bag to the bin of its colour";
        foreach (var (tag, x) in bins)
        {
            var bin = Sprite(tag + " bin", x, -3);
            bin.tag = tag;
            bin.AddComponent<BoxCollider>().size = new Vector3(2, 2, 1);
            // Posi is -9 for the bins left of centre (Red at -5, Green at -2.5) and 9 for Blue at
            // 3.5.
            bin.AddComponent<BagsCollision>().Posi = x < 0 ? -9 : 9;
        }
        sorting.btnNext = SlideIn("btnNext", sorting.finishClicked);
        Sounds("right-sound", "wrong-button");
        Rewards();
    }

    static void HangarScene()
    {
        var hangar = MainCamera().AddComponent<HangerClean>();
        hangar.plane = Sprite("Plane", 0, 0.5f);
        // The whole plane is a single 9 by 3 box, since PolygonCollider2D here behaves as an
        // axis-aligned box of its size.
        hangar.plane.AddComponent<PolygonCollider2D>().size = new Vector2(9, 3);
        var dust = Sprite("dust", 0, 0.5f);
        hangar.scratch = Damage("Scratch", -2.5f, 1.2f);
        hangar.brokenWindow = Damage("Broken Glass", 2.5f, 1.5f);
        hangar.dent = Damage("Dent", 0.8f, 0);
        // The plane and all three damages get the same HangerCollision wiring, sharing one dust
        // sprite and the same three damage objects.
        foreach (var g in new[] { hangar.plane, hangar.scratch, hangar.brokenWindow, hangar.dent })
        {
            var repair = g.AddComponent<HangerCollision>();
            repair.dust = dust;
            repair.scratch = hangar.scratch;
            repair.brokenWindow = hangar.brokenWindow;
            repair.dent = hangar.dent;
        }
        hangar.btnShower = Box("btnShower", -4.5f, -4.2f, 1.2f, 1.2f, false);
        hangar.btnBuff = Box("btnBuff", -3, -4.2f, 1.2f, 1.2f, false);
        hangar.btnGlue = Box("btnGlue", -1.5f, -4.2f, 1.2f, 1.2f, false);
        hangar.btnHammer = Box("btnHammer", 0, -4.2f, 1.2f, 1.2f, false);
        // The tools wait off screen at the place that they are sent back to.
        hangar.shower = Sprite("shower", 8.24f, -1.42f);
        Sprite("Shawer", 7.74f, -0.82f, hangar.shower);
        hangar.buff = Tool("buff");
        hangar.glue = Tool("glue");
        hangar.hammer = Tool("hammer");
        Obj("Glue Cap", 8.24f, -1, hangar.glue).AddComponent<Animator>().enabled = false;
        Obj("water-drop-vector-png-11", 8.24f, -1.8f, hangar.glue).AddComponent<Animator>().enabled = false;
        Obj("itemHammer", 8.24f, -1.42f, hangar.hammer).AddComponent<Animator>().enabled = false;
        hangar.indicator = Sprite("indicator", 0, 0.5f);
        // The indicator starts fully transparent, so look reports it as alpha 0.00.
        hangar.indicator.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
        hangar.rateUsPopop = Sprite("Rate Popup", 0, 0.5f);
        // Rate and Later are children of the popup and are hidden along with it.
        hangar.btnRateUs = Box("Rate", -1.2f, 0.5f, 1.5f, 0.8f, parent: hangar.rateUsPopop);
        hangar.btnLater = Box("Later", 1.2f, 0.5f, 1.5f, 0.8f, parent: hangar.rateUsPopop);
        hangar.rateUsPopop.SetActive(false);
        hangar.btnNext = SlideIn("btnNext", hangar.finishClicked);
        Sounds("click", "Shower Sound", "machine", "water_drip", "hammering");
        Obj("Sparks").AddComponent<ParticleSystem>();
    }

    /// <summary>
    /// Each damage has a 1.2 by 1.2 collider that starts disabled, so it takes no hits until a
    /// script enables it.
    /// </summary>
    static GameObject Damage(string name, float x, float y)
    {
        var g = Sprite(name, x, y);
        var shape = g.AddComponent<PolygonCollider2D>();
        shape.size = new Vector2(1.2f, 1.2f);
        shape.enabled = false;
        return g;
    }

    static GameObject Tool(string name)
    {
        // Every tool starts at the shower's off-screen point (8.24, -1.42).
        var g = Sprite(name, 8.24f, -1.42f);
        g.AddComponent<PolygonCollider2D>().size = new Vector2(0.8f, 0.8f);
        return g;
    }

    /// <summary>The flight, for build index 8 and for 6, the plane-interior stage.</summary>
    static void FlightScene()
    {
        // The camera at x = 20 sees from 12.5 to 27.5, half width 7.5, so the flight layout sits
        // around that range.
        var cam = MainCamera(20);
        var dodge = cam.AddComponent<dodgePlane>();
        var flight = cam.AddComponent<planeHandling>();
        // The two scripts on the camera point at each other.
        dodge.planehandling = flight;
        flight.dodgeplane = dodge;
        dodge.bg = Sprite("bg", 20, 0);
        dodge.bg.AddComponent<bgScroll>();
        flight.myPlaneHandler = Obj("myPlaneHandler", -14, 0);
        // myPlane is a child of myPlaneHandler at x = -14, but it is placed by world position at
        // 15.11, inside the view.
        dodge.myPlane = Sprite("myPlane", 15.11f, 0, flight.myPlaneHandler);
        dodge.myPlane.AddComponent<PolygonCollider2D>().size = new Vector2(2, 0.8f);
        var crash = dodge.myPlane.AddComponent<planeCollision>();
        crash.dodgeplane = dodge;
        // The replay button starts inactive, not interactable and with its Animator off, so click
        // cannot press it until a script activates it and sets it interactable.
        crash.replayButton = Button("ReplayButton", 20, 0, flight.replay);
        crash.replayButton.GetComponent<Button>().interactable = false;
        crash.replayButton.AddComponent<Animator>().enabled = false;
        crash.replayButton.SetActive(false);
        dodge.btnUp = Box("btnUp", 26, -1.5f, 1.5f, 1.5f);
        dodge.btnDown = Box("btnDown", 26, -3.5f, 1.5f, 1.5f);
        flight.bar = Sprite("bar", 13, 4.5f);
        // The progress bar starts with zero width.
        flight.bar.GetComponent<SpriteRenderer>().size = new Vector2(0, 0.3f);
        flight.planes = new List<GameObject>();
        for (int i = 1; i <= 4; i++)
        {
            // Four traffic planes, each tagged plane, with a 1.6 by 0.6 box and its own
            // AudioSource.
            var plane = Prefab("plane" + i, "plane");
            plane.AddComponent<BoxCollider2D>().size = new Vector2(1.6f, 0.6f);
            plane.AddComponent<AudioSource>();
            flight.planes.Add(plane);
        }
        Obj("exp").AddComponent<ParticleSystem>();
        Sounds("plane-in-flight Landing");
    }

    static void BaggageClaimScene()
    {
        var claim = MainCamera().AddComponent<BagsReceiving>();
        // queue and claim.character are the same Character.
        var queue = claim.character = Obj("Character").AddComponent<Character>();
        claim.bags = new List<GameObject>();
        for (int i = 1; i <= 9; i++)
        {
            var bag = Prefab("Bag" + i, "bag");
            // Every bag starts at (-8, 2.5), the same point as bagsPosition.
            bag.transform.position = new Vector3(-8, 2.5f, 0);
            bag.AddComponent<BoxCollider2D>();
            claim.bags.Add(bag);
        }
        claim.bagsPosition = Obj("bagsPosition", -8, 2.5f);
        queue.characters = new List<GameObject>();
        queue.orderBox = new List<GameObject>();
        queue.bags = new List<GameObject>();
        // Children: 0 the body, 1 the bag carried away, 2 the order box showing the bag wanted.
        var names = new[] { "Squirel", "Cat", "Bunny", "Panda" };
        for (int i = 0; i < names.Length; i++)
        {
            var customer = Obj(names[i], -9, -1.37f);
            customer.AddComponent<Animator>();
            var box = customer.AddComponent<BoxCollider2D>();
            box.size = new Vector2(2, 3);
            // The customer's box starts disabled.
            box.enabled = false;
            customer.AddComponent<BagsReceivingCollision>().character = queue;
            Sprite("body", -9, -1.37f, customer);
            // Customer i wants bag 2i, so Squirel wants Bag1, Cat Bag3, Bunny Bag5 and Panda Bag7.
            // The carried bag and the order icon both reuse that bag's Sprite object.
            var wanted = claim.bags[2 * i].GetComponent<SpriteRenderer>().sprite;
            var carried = Obj("bag", -8.4f, -2, customer);
            carried.AddComponent<SpriteRenderer>().sprite = wanted;
            var order = Obj("order", -8.2f, 0.6f, customer);
            Obj("wants " + claim.bags[2 * i].name, -8.2f, 0.6f, order).AddComponent<SpriteRenderer>().sprite = wanted;
            queue.characters.Add(customer);
            // The bags and orderBox lists line up index by index with characters, and both their
            // entries start hidden.
            queue.bags.Add(carried.Off());
            queue.orderBox.Add(order.Off());
        }
        // The home and menu buttons start with their colliders disabled.
        claim.btnhome = Box("btnhome", 9, 0.15f, 1.2f, 1.2f, false);
        claim.btnMenu = Box("btnMenu", 9, 1.62f, 1.2f, 1.2f, false);
        Sounds("right-sound");
        Rewards();
    }
}
