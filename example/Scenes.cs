/*
 * The two scenes, built in code as the engine would load them from its scene files: the objects,
 * their components and the fields the scripts read, with blank placeholder art and sound.
 * "UI" is build index 0 and "Game" build index 1.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Ground is the y of each chunk collider's top; chunks and enemy slots share Speed, so they
    /// scroll together; ObstaclesMove hides a slot once its x falls below LeftEdge.
    /// </summary>
    public const float Ground = -3, Speed = 5, LeftEdge = -15;

    /// <summary>
    /// The order of these calls gives each scene its build index, and Host loads index 0 first, so
    /// swapping them would start in the game.
    /// </summary>
    public static void Register()
    {
        Engine.AddScene("UI", BuildMenu);
        Engine.AddScene("Game", BuildGame);
    }

    /// <summary>
    /// The parent is set before localPosition, so x and y count from the parent; the active state
    /// is applied last.
    /// </summary>
    static GameObject Obj(string name, GameObject parent = null, bool active = true, float x = 0, float y = 0)
    {
        var o = new GameObject(name);
        if (parent != null) o.transform.parent = parent.transform;
        o.transform.localPosition = new Vector3(x, y);
        o.SetActive(active);
        return o;
    }

    /// <summary>
    /// Only the name is kept, and Host prints an Image's sprite by this name.
    /// </summary>
    static Sprite Art(string name) { return new Sprite { name = name }; }
    static AudioClip Clip(string name) { return new AudioClip { name = name }; }
    static Text Txt(string name, GameObject parent) { return Obj(name, parent).AddComponent<Text>(); }

    static Image Img(string name, GameObject parent, bool active = true)
    {
        return Obj(name, parent, active).AddComponent<Image>();
    }

    /// <summary>
    /// The button's Image sits on the same object, so Host reports its sprite under the button's
    /// name.
    /// </summary>
    static Button Btn(string name, GameObject parent)
    {
        var o = Obj(name, parent);
        var button = o.AddComponent<Button>();
        button.image = o.AddComponent<Image>();
        return button;
    }

    static BoxCollider2D Box(GameObject o, float width, float height, float x, float y, bool trigger)
    {
        var box = o.AddComponent<BoxCollider2D>();
        box.size = new Vector2(width, height);
        // The offset moves the box's centre away from the object's position.
        box.offset = new Vector2(x, y);
        box.isTrigger = trigger;
        return box;
    }

    static void BuildMenu()
    {
        var camera = Obj("UICamera");
        camera.AddComponent<Camera>();
        // The loading canvas is a root object, not under Menu, and starts hidden.
        var loading = Obj("LoadingCanvas", null, false);
        var menu = Obj("Menu");
        var ui = menu.AddComponent<UiMenuController>();
        ui.PanelUIMenu = Obj("PanelUIMenu", menu).transform;
        // The settings animator lives on its own SettingsPanel child, so its parameters print
        // under that name.
        ui.anim = Obj("SettingsPanel", menu).AddComponent<Animator>();
        ui.soundPlay = Art("soundPlay");
        ui.SoundMute = Art("SoundMute");
        ui.MusicPlay = Art("MusicPlay");
        ui.MusicMute = Art("MusicMute");
        ui.BTnSound = Btn("ButtonSound", menu);
        ui.BTnMusic = Btn("ButtonMusic", menu);
        // These four panels start hidden.
        ui.leaderboardPanel = Obj("LeaderboardPanel", menu, false);
        ui.LoadingGame = Obj("LoadingGame", menu, false);
        ui.ImageRate = Obj("ImageRate", menu, false);
        ui.ImageABout = Obj("ImageAbout", menu, false);
        ui.uiCamera = camera;
        ui.cavanLoading = loading;

        var sound = Obj("SoundManager");
        var manager = sound.AddComponent<SoundManager>();
        // The object carries two AudioSources: the first goes to efxSource, the second to
        // musicSource.
        manager.efxSource = sound.AddComponent<AudioSource>();
        manager.musicSource = sound.AddComponent<AudioSource>();
        manager.CdAudioClip = Clip("CdAudioClip");
    }

    /// <summary>What each of EnnemyManager's 19 slots holds; Spaw places slot 6 higher, for the flyer.</summary>
    static readonly string[] slotKinds = {
        "Power", "ConNhim", "ConBo", "CayAnThit", "Power", "Orc", "ChimQua", "Obstacle", "Conheo", "CayAnThit",
        "Orc", "CayAnThit", "Orc", "ConNhim", "ConNhim", "Conheo", "ConBo", "ConNhim", "ConBo" };

    /// <summary>Where the first slots stand at first; those that show at start stand nearer than Spaw would place them.</summary>
    static readonly Vector2[] startSlots = { new Vector2(45, -1), new Vector2(15, -2.5f), new Vector2(27, -2.52f),
        new Vector2(45, -2.96f), new Vector2(45, 0), new Vector2(39, -2.96f), new Vector2(51, -2.01f), new Vector2(55, -2.271f) };

    /// <summary>
    /// Managers and HUD come first, then hero, camera, drag area, ground chunks and enemy pool;
    /// GameManager's fields are set last because they point into all of these.
    /// </summary>
    static void BuildGame()
    {
        var manager = Obj("GameManager").AddComponent<GameManager>();
        var hud = Obj("HUD");
        var ui = hud.AddComponent<UIInsideGame>();
        ui.ImagePower = Img("PowerBar", hud);
        // The power bar starts empty.
        ui.ImagePower.fillAmount = 0;
        // The pause overlay and the end panel start hidden; the end panel also holds ShareButtons
        // and the two end texts made further down.
        ui.ImagePausegame = Obj("PauseOverlay", hud, false);
        ui.ButtonSound = Btn("ButtonSound", hud);
        ui.ButtonMusic = Btn("ButtonMusic", hud);
        ui.soundPlay = Art("soundPlay");
        ui.SoundMute = Art("SoundMute");
        ui.MusicPlay = Art("MusicPlay");
        ui.MusicMute = Art("MusicMute");
        ui.PanelEndGame = Obj("PanelEndGame", hud, false);
        Obj("ShareButtons", ui.PanelEndGame).AddComponent<ShareManager>();
        var help = Obj("Help", hud).AddComponent<ControlHelp>();
        help.animHelp = help.gameObject.AddComponent<Animator>();

        // The hero starts at x 0, half a unit below Ground.
        var heroObject = Obj("Hero", null, true, 0, Ground - 0.5f);
        heroObject.tag = "Hero";
        heroObject.AddComponent<Rigidbody2D>();
        var hero = heroObject.AddComponent<HeroController>();
        heroObject.AddComponent<AudioSource>().clip = Clip("soundRunPower");
        hero.anim = heroObject.AddComponent<Animator>();
        // The box centre is 2.21 above the hero's origin and the box is 3.27 tall, so it spans
        // about 0.58 to 3.84 above that origin, putting its bottom near world y -2.92 at the
        // start.
        hero.boxCol = Box(heroObject, 0.6525147f, 3.267591f, -0.8762541f, 2.209673f, false);
        // HeroBox is a child at the same x offset as boxCol, with a 0.3 by 0.5 box centred on it
        // about 2.2 above the hero.
        hero.boxColHero = Box(Obj("HeroBox", heroObject, true, -0.8762541f, 2.2f), 0.3f, 0.5f, 0, 0, false);
        hero.animImageHero = Obj("HeroImage", hud).AddComponent<Animator>();
        hero.jumpHeight = 400;
        // BlockY is a root object at the world origin, so it does not move with the hero.
        hero.blockY = Obj("BlockY", null, true, 0, 0).transform;
        hero.DamBui = Obj("DamBui", heroObject, false);
        hero.SoundHeroJump = Clip("SoundHeroJump");
        hero.SoundHeroDie = Clip("SoundHeroDie");
        hero.SoundHeroCollect = Clip("SoundHeroCollect");
        hero.soundRunPower = Clip("soundRunPower");
        hero.soundSlide = Clip("soundSlide");
        hero.SoundRun = Clip("SoundRun");
        // The running sound gets its own object and source, apart from the hero's own source,
        // which holds soundRunPower.
        hero.sounRunManager = Obj("RunSound").AddComponent<AudioSource>();
        hero.sounRunManager.clip = hero.SoundRun;
        hero.uiInsideGame = ui;
        hero.gameManager = manager;
        hero.ads = Obj("Ads").AddComponent<AdmobManager>();
        hero.ads.tex = Txt("AdStatus", hud);

        var camera = Obj("MainCamera", null, true, 4, 0);
        // Camera.main finds the active object tagged MainCamera that has a Camera, so this tag is
        // what makes it the main camera.
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        var follow = camera.AddComponent<CameraFollow>();
        follow.target = heroObject.transform;
        follow.hero = heroObject;

        var drag = Obj("DragArea", hud).AddComponent<DragController>();
        drag.hero = hero;
        drag.uisideGame = ui;
        drag.gameManager = manager;

        var world = Obj("Enviroment");
        var enviroment = world.AddComponent<EnviromentManager>();
        // The spawn points sit on Ground at x -12, 17 and -35, measured from Enviroment at the
        // origin.
        enviroment.spawn0 = Obj("Spawn0", world, true, -12, Ground).transform;
        enviroment.spawnNext = Obj("SpawnNext", world, true, 17, Ground).transform;
        enviroment.spawnEnd = Obj("SpawnEnd", world, true, -35, Ground).transform;
        enviroment.hero = hero;
        enviroment.enviromentArray = Enumerable.Range(0, 4).Select(i =>
        {
            // All four chunks start at x -10; each box is 30 by 2 with offset (15, -1), spanning x
            // -10 to 20 and y -5 to -3, so its top is exactly Ground.
            var chunk = Obj("Chunk" + i, world, true, -10, Ground);
            chunk.layer = LayerMask.NameToLayer("Ground");
            Box(chunk, 30, 2, 15, -1, false);
            var move = chunk.AddComponent<EnviromentMove>();
            move.speed = Speed;
            move.gameManager = manager;
            move.Hero = heroObject;
            return chunk.transform;
        }).ToArray();

        var pool = Obj("EnemyPool");
        var enemies = pool.AddComponent<EnnemyManager>();
        enemies.gameManager = manager;
        // Slots follow slotKinds in order, so index i here is slot i in the kind and start tables.
        enemies.ennemys = slotKinds.Select((kind, i) => Enemy(kind, i, pool, hero, manager)).ToArray();

        manager.hero = hero;
        manager.anim = hero.anim;
        manager.Drag = drag;
        manager.enemy = enemies;
        manager.txtPoint = Txt("Distance", hud);
        manager.txtDistance = Txt("EndDistance", ui.PanelEndGame);
        manager.txtBest = Txt("EndBest", ui.PanelEndGame);
        manager.panelEndGame = ui.PanelEndGame;
        manager.HesoThoiGian = 3.5f;
        // Of the 19 slots, the two tagged Power (slots 0 and 4) go to PowerArray and the other 17
        // to obstacles; this relies on Enemy tagging only the Power slots.
        manager.obstacles = enemies.ennemys.Where(e => !e.CompareTag("Power")).ToArray();
        manager.Enviroment = enviroment.enviromentArray;
        manager.PowerArray = enemies.ennemys.Where(e => e.CompareTag("Power")).Select(e => e.gameObject).ToArray();
        manager.Imagenuber = Obj("ImageNumber", hud, false);
        manager.Imgnumber = manager.Imagenuber.AddComponent<Image>();
        manager.ImageStart = Obj("ImageStart", hud, false);
        manager.ba = Art("ba");
        manager.hai = Art("hai");
        manager.mot = Art("mot");
        manager.uisideGame = ui;
        // Unlike GameManager's obstacles, the hero's Obstacles holds all 19 slots, Power slots
        // included.
        hero.Enviroment = enviroment.enviromentArray.Select(t => t.gameObject).ToArray();
        hero.Obstacles = enemies.ennemys.Select(t => t.gameObject).ToArray();
    }

    /// <summary>One slot of the enemy pool: an enemy with its sensor region ahead, the obstacle, or a power item.</summary>
    static Transform Enemy(string kind, int slot, GameObject pool, HeroController hero, GameManager manager)
    {
        // Slots past the eighth have no start entry and begin at the pool origin (0, 0).
        var start = slot < startSlots.Length ? startSlots[slot] : default;
        // The name joins the kind and a two-digit slot number, such as ConNhim01 or Orc12.
        var o = Obj(kind + slot.ToString("00"), pool, true, start.x, start.y);
        var move = o.AddComponent<ObstaclesMove>();
        move.speed = Speed;
        move.leftEdge = LeftEdge;
        move.gameManager = manager;
        // A Power slot gets only a 0.6 square trigger and the tag: no animator, sensor or
        // controller.
        if (kind == "Power")
        {
            o.tag = "Power";
            Box(o, 0.6f, 0.6f, 0, 0, true);
            return o.transform;
        }
        // The obstacle's solid 1 by 1.2 box is offset by 0.6, half its height, so it rests on the
        // object's origin.
        if (kind == "Obstacle")
        {
            o.AddComponent<GamevOverManager>();
            Box(o, 1, 1.2f, 0, 0.6f, false);
            return o.transform;
        }
        // The flyer's box sits above a sliding hero and across a running one.
        if (kind == "ChimQua") Box(o, 1, 0.8f, 0, 1.4f, true);
        else Box(o, 1, 1, 0, 0.5f, true);
        // Every enemy that reaches this line gets an Animator, but the Conheo and ConNhim
        // controllers below are not handed it.
        var anim = o.AddComponent<Animator>();
        // The sensor is a child 4 units to the left, the side the hero is on as the slots scroll
        // left.
        var sensor = Obj("Sensor" + slot.ToString("00"), o, true, -4, 0);
        // Conheo and ConNhim sensors get neither a box nor a region script, so they stay empty
        // objects.
        if (kind != "Conheo" && kind != "ConNhim") Box(sensor, 3, 4, 0, 1.5f, true);
        // Power and Obstacle slots returned above, so the default case is reached only by ConNhim.
        switch (kind)
        {
            case "CayAnThit":
                var cay = o.AddComponent<CayAnThitController>();
                cay.anim = anim;
                cay.hero = hero;
                sensor.AddComponent<RegionAttackCayAnThit>().enemy = cay;
                break;
            case "ChimQua":
                var chim = o.AddComponent<ChimQuaController>();
                chim.anim = anim;
                chim.hero = hero;
                sensor.AddComponent<RegionAttackChimQua>().enemy = chim;
                break;
            case "ConBo":
                var bo = o.AddComponent<ConBoController>();
                bo.anim = anim;
                bo.hero = hero;
                sensor.AddComponent<ReGionAttackConbo>().enemy = bo;
                break;
            case "Orc":
                var orc = o.AddComponent<EnemyOrcController>();
                orc.anim = anim;
                orc.hero = hero;
                sensor.AddComponent<RegionSenssorAtack>().enemy = orc;
                break;
            case "Conheo":
                o.AddComponent<ConheoController>().hero = hero;
                break;
            default:
                o.AddComponent<ConNhimController>().hero = hero;
                break;
        }
        return o.transform;
    }
}
