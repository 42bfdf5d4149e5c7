/*
 * Survives scene loads and carries the selected encounter. OnClick stores the clicked
 * EncounterDetails, stops any playing music and loads the scene for its type; EncounterMessage
 * later reads details from this component on the object tagged SceneManager. Setting killMusic
 * stops the audio on the next frame.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;
using System.Xml;

public class LoadScene : MonoBehaviour
{
    public EncounterDetails details;
    public EventSystem system;
    public AudioSource audio;
    public bool killMusic = false;

    // Use this for initialization  
    void Start ()
    {
        // Without this, the stored details would be lost when LoadTheScene replaces the scene.
        DontDestroyOnLoad(this.gameObject);
    }

    public void OnClick(EncounterDetails sender)
    {
        details = sender;
        // select the encounter's node from the XML
        XmlDocument xml = new XmlDocument();
        xml.Load(@"Assets/Script Resources/Encounters.xml");
        // audio is only assigned here, so the killMusic branch in Update relies on OnClick having
        // run first.
        audio = gameObject.GetComponent<AudioSource>();
        if (audio.isPlaying)
        {
            audio.Stop();
        }

        XmlNode node = xml.SelectSingleNode("//encounters/encounterType/encounter[@enID=\"" + details.enID + "\"]");
        LoadTheScene();
    }

    public void LoadTheScene()
    {
        // Adventure, Port and Treasure all load BaseLevel; any EncounterTypes value not listed
        // loads nothing.
        switch (details.type)
        {
            case EncounterTypes.Adventure:
                {
                    SceneManager.LoadScene("BaseLevel");
                    break;
                }
            case EncounterTypes.Combat:
                {
                    SceneManager.LoadScene("CombatScene");
                    break;
                }
            case EncounterTypes.Port:
                {
                    SceneManager.LoadScene("BaseLevel");
                    break;
                }
            case EncounterTypes.Storm:
                {
                    SceneManager.LoadScene("WaveScene");
                    break;
                }
            case EncounterTypes.Treasure:
                {
                    SceneManager.LoadScene("BaseLevel");
                    break;
                }
        }
    }

    // Update is called once per frame
    void Update ()
    {
        if (killMusic)
        {
            audio.Stop();
            killMusic = false;
        }
    }
}
