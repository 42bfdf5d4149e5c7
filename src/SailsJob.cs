using UnityEngine;

/// <summary>
/// Adds nothing to Job; its type alone tells this room's job apart.
/// </summary>
public class SailsJob : Job {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
