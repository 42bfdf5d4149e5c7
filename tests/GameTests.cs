using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

// The game as the example starts and joins it: the map, a click on an encounter, then frames.
public class GameTests
{
    readonly StringWriter log = new StringWriter();

    public GameTests()
    {
        Console.SetOut(log); // what Debug.Log writes
    }

    int Logged(string text) => log.ToString().Split(text).Length - 1;

    static void Start()
    {
        GameObject kept = GameObject.FindWithTag("SceneManager");
        if (kept != null) Object.Destroy(kept);
        Scenes.Start();
    }

    static void Click(string encounter)
    {
        GameObject.FindGameObjectsWithTag("Encounter").Single(e => e.name == encounter).GetComponent<Button>().onClick.Invoke();
    }

    static T Find<T>() where T : Object => Object.FindObjectsOfType<T>().Single();

    static bool PlayUntil(Func<bool> done, float seconds)
    {
        for (float played = 0; played < seconds && !done(); played += Scenes.Step) Scenes.Play(Scenes.Step);
        return done();
    }

    static GameController Controller => GameObject.FindWithTag("GameController").GetComponent<GameController>();

    static Vector3 At(string room) => GameObject.FindGameObjectsWithTag("Room").Single(r => r.name == room).transform.position;

    static Crew Member(string name) => Object.FindObjectsOfType<Crew>().Single(c => c.name == name);

    [Theory]
    [InlineData("Adventure1", "BaseLevel")]
    [InlineData("Combat1", "CombatScene")]
    [InlineData("Port1", "BaseLevel")]
    [InlineData("Storm1", "WaveScene")]
    [InlineData("Treasure1", "BaseLevel")]
    public void ChoosingAnEncounterStopsTheMusicAndLoadsTheSceneOfItsType(string encounter, string scene)
    {
        Start();
        AudioSource music = GameObject.FindWithTag("SceneManager").GetComponent<AudioSource>();
        Assert.True(music.isPlaying);
        Click(encounter);
        Assert.False(music.isPlaying);
        Assert.Equal(scene, Scenes.Current);
    }

    [Fact]
    public void TheDialogShowsTheEncounterThenTheChosenOutcomeAndClosesThreeSecondsLater()
    {
        Start();
        Click("Combat2");
        Scenes.Play(Scenes.Step);
        EncounterMessage message = Find<EncounterMessage>();
        Assert.Equal("A navy frigate orders you to heave to.", message.text.text);
        Button[] options = message.GetComponentsInChildren<Button>();
        Assert.Equal(new[] { "Heave to.", "Fire a warning shot.", "Raise a false flag." }, options.Select(o => o.GetComponentInChildren<Text>().text));

        options[1].onClick.Invoke();
        Assert.Equal("The frigate answers with a broadside.", message.text.text);
        Assert.Empty(message.GetComponentsInChildren<Button>());
        BaseSceneManager manager = message.sceneManager.GetComponent<BaseSceneManager>();
        Scenes.Play(2.9f);
        Assert.True(message.gameObject.activeSelf);
        Assert.False(manager.encounterBegun);
        Scenes.Play(0.2f);
        Assert.False(message.gameObject.activeSelf);
        Assert.True(manager.encounterBegun);

        message.ShowSceneWithText("Land ho!");
        Assert.True(message.gameObject.activeSelf);
        Assert.Equal("Land ho!", message.text.text);
    }

    [Fact]
    public void TheWavesAndTheShipMoveAsFramesPlay()
    {
        Start();
        Click("Storm1");
        OceanWaves[] waves = Object.FindObjectsOfType<OceanWaves>();
        Transform ship = Find<ShipMotion>().transform;
        Vector3 shipStart = ship.position;
        Scenes.Play(1);
        foreach (OceanWaves wave in waves)
        {
            // the background waves sway sideways, the foreground waves up and down
            Assert.Equal(wave.Foreground, wave.transform.position.x == 0);
            Assert.Equal(wave.Foreground, wave.transform.position.y != -10);
        }
        Assert.True(ship.position != shipStart);
        Assert.NotEqual(0, ship.rotation.eulerAngles.z);
    }

    [Fact]
    public void CrewWalkToTheirJobsRoomThroughTheStairsAndStartItsWork()
    {
        Start();
        Click("Adventure1");
        Crew gunner = Member("Gunner"), carpenter = Member("Carpenter");
        carpenter.transform.position = At("CargoHold"); // on the workshop's deck
        List<Vector3> way = new List<Vector3>();
        for (int frame = 0; frame < 200; frame++)
        {
            Scenes.Play(Scenes.Step);
            way.Add(gunner.transform.position);
            Assert.Equal(-6, carpenter.transform.position.y);
        }
        foreach (string stairs in new[] { "Helm", "MessHall", "CargoHold" })
        {
            Assert.Contains(At(stairs), way);
        }
        Assert.True(gunner.transform.position == At("PowderMonkey"));
        Assert.True(carpenter.transform.position == At("Workshop"));
        Assert.True(gunner.job.IsActive && gunner.job.roomFound && carpenter.job.IsActive);
    }

    [Fact]
    public void TheCarpenterWaitsThenRepairsDamagedRoomsMostDamagedFirst()
    {
        Start();
        Click("Adventure1");
        Crew carpenter = Member("Carpenter");
        Scenes.Play(10);
        Assert.True(carpenter.transform.position == At("Workshop"));
        BaseRoom helm = Controller.GetRoomByName("Helm"), dorm = Controller.GetRoomByName("Dorm");
        helm.TakeDamage(30);
        dorm.TakeDamage(50);
        Assert.Equal(new[] { dorm, helm }, Controller.GetDamagedRooms());
        Assert.Same(dorm, WorkshopJob.Instance.GetWorkingRoom());

        Assert.True(PlayUntil(() => dorm.RoomHealth() > 50, 10));
        Assert.True(carpenter.transform.position == dorm.transform.position);
        Assert.Equal(60, dorm.RoomHealth());
        Scenes.Play(1.5f);
        Assert.Equal(70, dorm.RoomHealth());
        Assert.True(PlayUntil(() => !dorm.IsRoomDamaged(), 10));
        Assert.Equal(70, helm.RoomHealth());
        Assert.True(PlayUntil(() => !helm.IsRoomDamaged(), 10));
        Assert.True(carpenter.transform.position == helm.transform.position);
    }

    [Fact]
    public void TheGameControllerFindsRoomsJobsAndTheWayBetweenDecks()
    {
        Start();
        Click("Adventure1");
        Scenes.Play(Scenes.Step);
        BaseRoom sails = Controller.GetRoomByName("Sails"), workshop = Controller.GetRoomByName("Workshop");
        Assert.Same(sails, Controller.DetectRoom(new Vector3(6.5f, -0.5f, 0)));
        Assert.Null(Controller.DetectRoom(new Vector3(4.5f, 0, 0)));
        Assert.Same(workshop, Controller.GetRoomByJob(workshop.GetComponent<WorkshopJob>()));
        Assert.Same(workshop.GetComponent<Job>(), Controller.GetJobByRoomName("Workshop"));
        Assert.Equal(new[] { "Helm", "MessHall", "CargoHold", "Workshop" }, Controller.GetPath(sails, workshop).Select(t => t.name));
        Assert.Equal(new[] { "CargoHold", "MessHall", "Helm", "Sails" }, Controller.GetPath(workshop, sails).Select(t => t.name));
    }

    // The combat scene, built but not yet played, where every shot hits.
    static PlayerShip Combat()
    {
        Start();
        Click("Combat1");
        PlayerShip player = Find<PlayerShip>();
        player.baseAccuracy = Find<HostileShip>().baseAccuracy = 100;
        return player;
    }

    static void ChooseTheFirstOption()
    {
        Scenes.Play(Scenes.Step);
        Find<EncounterMessage>().GetComponentsInChildren<Button>()[0].onClick.Invoke();
    }

    [Fact]
    public void TheShipsFireOnceTheEncounterHasBegunThePlayerOnlyWhileItsPowderMonkeyWorks()
    {
        Combat();
        ChooseTheFirstOption();
        Scenes.Play(2.9f);
        Assert.Equal(0, Logged("Hits"));
        // begun at 3 s: the hostile ship fires at 7 s and 11 s; the gunner is at work from 9 s, its cooldown run out at 6 s
        Scenes.Play(10);
        Assert.Equal(2, Logged("Enemy Hits"));
        Assert.Equal(2, Logged("Player Hits"));
        Object.Destroy(Member("Gunner").gameObject);
        Scenes.Play(12);
        Assert.Equal(5, Logged("Enemy Hits"));
        Assert.Equal(2, Logged("Player Hits"));
    }

    [Fact]
    public void AHullHitDamagesARoomAndASailHitSlowsTheShip()
    {
        PlayerShip player = Combat();
        HostileShip hostile = Find<HostileShip>();
        Scenes.Play(Scenes.Step);
        player.TakeDamage(CombatSceneManager.damageType.Hull, 10);
        Assert.Equal(90, player.GetHullHealth());
        BaseRoom damaged = player.rooms.Single(r => r.IsRoomDamaged());
        Assert.Equal(90, damaged.RoomHealth());
        player.TakeDamage(CombatSceneManager.damageType.Sail, 30);
        Assert.Equal(5, player.GetCurSpeed(), 3);
        hostile.TakeDamage(CombatSceneManager.damageType.Sail, 30); // a hostile ship's sails take half
        Assert.Equal(6, hostile.GetCurSpeed(), 3);
        hostile.TakeDamage(CombatSceneManager.damageType.Hull, 10);
        Assert.Equal(70, hostile.GetHullHealth());
        player.TakeDamage((CombatSceneManager.damageType)2, 10);
        Assert.Equal(1, Logged("Unrecognised damage type: 2"));
        Assert.Equal(90, player.GetHullHealth());
        Assert.Equal(5, player.GetCurSpeed(), 3);
        Assert.True(PlayUntil(() => !damaged.IsRoomDamaged(), 20));
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void NeitherShipFiresOnceEitherHullIsGone(bool playerSinks)
    {
        PlayerShip player = Combat();
        HostileShip hostile = Find<HostileShip>();
        (playerSinks ? (Ship)player : hostile).maxHullHealth = 1;
        ChooseTheFirstOption();
        Assert.True(PlayUntil(() => player.GetHullHealth() <= 0 || hostile.GetHullHealth() <= 0, 120));
        int shots = Logged("Hits");
        Scenes.Play(20);
        Assert.Equal(shots, Logged("Hits"));
    }
}
