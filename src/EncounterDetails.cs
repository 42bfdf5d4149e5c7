using UnityEngine;
using UnityEngine.UI;

public class EncounterDetails : MonoBehaviour {

    public EncounterTypes type;
    /// <summary>
    /// enID counts from 1, since EncounterMessage reads child node enID - 1.
    /// </summary>
    public int enID;
    public Button[] neighbours;
    public bool visited;

	// Use this for initialization
	void Start () {

    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
