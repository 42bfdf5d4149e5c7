// The host's part of the game. Unity starts a game by loading its first scene and builds each scene's objects
// from its file; scenes are not written, so this builds their objects in code, plays frames and clicks what a player clicks.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Scenes
{
    public const float Step = 0.05f;
    public static string Current;

    static readonly Type[] jobs = { typeof(HelmJob), typeof(CaptainJob), typeof(SailsJob), typeof(MessHallJob), typeof(DormJob), typeof(MedicalJob), typeof(CargoHoldJob), typeof(WorkshopJob), typeof(PowderMonkeyJob) };

    // Loads the first scene, the sea map, and plays its first frame.
    public static void Start()
    {
        SceneManager.sceneBuilder = Build;
        SceneManager.LoadScene("Map");
        Play(Step);
    }

    public static void Play(float seconds)
    {
        for (int frame = 0; frame < Math.Round(seconds / Step); frame++) Engine.PlayFrame(Step);
    }

    static void Build(string scene)
    {
        Current = scene;
        if (scene == "Map") Map();
        else Level(scene);
    }

    static GameObject Add(string name, string tag = null, Vector3 position = default, GameObject parent = null)
    {
        GameObject gameObject = new GameObject(name) { tag = tag };
        gameObject.transform.position = position;
        gameObject.transform.parent = parent?.transform;
        return gameObject;
    }

    static void Map()
    {
        GameObject manager = Add("SceneManager", "SceneManager");
        LoadScene loader = manager.AddComponent<LoadScene>();
        manager.AddComponent<AudioSource>().Play();
        XmlDocument xml = new XmlDocument();
        xml.Load("Assets/Script Resources/Encounters.xml");
        foreach (XmlNode encounter in xml.SelectNodes("//encounter"))
        {
            string type = encounter.ParentNode.Attributes["type"].Value, id = encounter.Attributes["enID"].Value;
            EncounterDetails details = Add(type + id, "Encounter").AddComponent<EncounterDetails>();
            details.type = Enum.Parse<EncounterTypes>(type);
            details.enID = int.Parse(id);
            details.gameObject.AddComponent<Button>().onClick.AddListener(() => loader.OnClick(details));
        }
    }

    static void Arm(Ship ship, float hull, float sails, float speed, int accuracy, float damage, float cannonCD)
    {
        ship.maxHullHealth = hull;
        ship.maxSailHealth = sails;
        ship.baseSpeed = speed;
        ship.baseAccuracy = accuracy;
        ship.cannonDamage = damage;
        ship.cannonCD = cannonCD;
    }

    // BaseLevel, CombatScene and WaveScene: the player's ship with three decks of rooms, joined by the rooms with stairs.
    static void Level(string scene)
    {
        GameObject ship = Add("PlayerShip", "Player");
        PlayerShip player = ship.AddComponent<PlayerShip>();
        Arm(player, 100, 60, 10, 70, 10, 3);
        player.rooms = new BaseRoom[jobs.Length];
        for (int i = 0; i < jobs.Length; i++)
        {
            GameObject room = Add(jobs[i].Name.Replace("Job", ""), "Room", new Vector3(3 * (i % 3), -3 * (i / 3), 0), ship);
            BaseRoom baseRoom = player.rooms[i] = room.AddComponent<BaseRoom>();
            baseRoom.deckLevel = i / 3;
            baseRoom.ContainsStairs = i % 3 == 0;
            baseRoom.MaxHealth = 100;
            room.AddComponent(jobs[i]);
            room.AddComponent<Collider2D>().size = new Vector3(2, 2, 0);
        }
        Add("GameController", "GameController").AddComponent<GameController>();
        string[] crew = { "Carpenter", "Gunner" }; // start on deck 0, in the Captain's and the Sails rooms; work on deck 2
        for (int i = 0; i < crew.Length; i++)
        {
            Crew member = Add(crew[i], null, player.rooms[1 + i].transform.position).AddComponent<Crew>();
            member.job = player.rooms[7 + i].GetComponent<Job>();
            member.speed = 2;
        }

        GameObject manager = Add("LevelManager");
        if (scene == "CombatScene")
        {
            HostileShip hostile = Add("HostileShip").AddComponent<HostileShip>();
            Arm(hostile, 80, 60, 8, 60, 8, 4);
            hostile.playerShip = ship;
            player.hostileShip = hostile.gameObject;
            CombatSceneManager combat = manager.AddComponent<CombatSceneManager>();
            combat.playerShip = player;
            combat.hostileShip = hostile;
        }
        else
        {
            manager.AddComponent<BaseSceneManager>();
        }

        GameObject panel = Add("EncounterPanel");
        panel.AddComponent<RectTransform>();
        EncounterMessage message = panel.AddComponent<EncounterMessage>();
        message.panelTransform = (RectTransform)panel.transform;
        message.text = Add("Message", null, default, panel).AddComponent<Text>();
        message.baseButton = Add("OptionButton").AddComponent<Button>();
        Add("Label", null, default, message.baseButton.gameObject).AddComponent<Text>();
        message.sceneManager = manager;

        ShipMotion motion = ship.AddComponent<ShipMotion>();
        motion.CurveSpeed = 1;
        motion.targetAngle = 5;
        motion.ForwardMotion = 0.5f;
        foreach (bool foreground in new[] { false, true })
        {
            OceanWaves waves = Add(foreground ? "ForegroundWaves" : "Waves", null, new Vector3(0, -10, 0)).AddComponent<OceanWaves>();
            waves.CurveSpeed = 1;
            waves.WaveAggression = scene == "WaveScene" ? 3 : 1;
            waves.Foreground = foreground;
        }
    }
}

public static class Program
{
    // dotnet run --project example -- <encounter> <option> <seconds>, from the repository's root.
    public static int Main(string[] args)
    {
        if (args.Length < 3)
        {
            Console.WriteLine("usage: dotnet run --project example -- <encounter> <option> <seconds>");
            return 1;
        }
        Scenes.Start();
        GameObject[] encounters = GameObject.FindGameObjectsWithTag("Encounter");
        GameObject encounter = encounters.FirstOrDefault(e => e.name == args[0]);
        if (encounter == null)
        {
            Console.WriteLine("No encounter " + args[0] + " on the map; there are " + string.Join(", ", encounters.Select(e => e.name)));
            return 1;
        }
        encounter.GetComponent<Button>().onClick.Invoke();
        Scenes.Play(Scenes.Step);

        EncounterMessage message = Object.FindObjectsOfType<EncounterMessage>()[0];
        Button[] options = message.GetComponentsInChildren<Button>();
        Console.WriteLine(Scenes.Current + ": " + message.text.text);
        for (int i = 0; i < options.Length; i++) Console.WriteLine("  " + (i + 1) + ". " + options[i].GetComponentInChildren<Text>().text);
        int option;
        if (!int.TryParse(args[1], out option) || option < 1 || option > options.Length)
        {
            Console.WriteLine("No option " + args[1] + "; there are options 1 to " + options.Length);
            return 1;
        }
        options[option - 1].onClick.Invoke();
        Scenes.Play(float.Parse(args[2]));

        Console.WriteLine("After " + args[2] + " s, the dialog is " + (message.gameObject.activeSelf ? "shown" : "hidden") + ": " + message.text.text);
        Console.WriteLine("Encounter begun: " + message.sceneManager.GetComponent<BaseSceneManager>().encounterBegun);
        foreach (Ship ship in Object.FindObjectsOfType<Ship>()) Console.WriteLine(ship.name + ": hull " + ship.GetHullHealth() + ", speed " + ship.GetCurSpeed());
        List<string> health = new List<string>();
        IEnumerator<BaseRoom> rooms = GameObject.FindWithTag("GameController").GetComponent<GameController>().GetRooms();
        while (rooms.MoveNext()) health.Add(rooms.Current.name + " " + rooms.Current.RoomHealth());
        Console.WriteLine("Rooms: " + string.Join(", ", health));
        foreach (MonoBehaviour mover in Object.FindObjectsOfType<Crew>().Concat<MonoBehaviour>(Object.FindObjectsOfType<OceanWaves>()).Concat(Object.FindObjectsOfType<ShipMotion>()))
        {
            Console.WriteLine(mover.name + " is at " + mover.transform.position);
        }
        return 0;
    }
}
