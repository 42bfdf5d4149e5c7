/*
 * Sways the object by using a sine as a velocity and adding it each frame: vertically when
 * Foreground is set, otherwise horizontally. CurveSpeed sets the rate and WaveAggression the size.
 */
using UnityEngine;

public class OceanWaves : MonoBehaviour
{

    public float CurveSpeed;
    public float WaveAggression;
    public bool Foreground;
    private float fTime;
	
	void Start ()
    {
	}
	
	void Update ()
    {
        fTime += Time.deltaTime * CurveSpeed;
        Vector3 vTarget = new Vector3(Foreground ? 0 : Mathf.Sin(fTime) * WaveAggression,
                                      Foreground ? Mathf.Sin(fTime) * WaveAggression : 0,
                                      0.0f);
        transform.position += vTarget * Time.deltaTime;
	}
}
