using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The game as the example starts and joins it: the map, a click on an encounter, then frames.
public class GameTests
{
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

    static T Find<T>() where T : Object
    {
        return Object.FindObjectsOfType<T>().Single();
    }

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
}
