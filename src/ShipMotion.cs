/*
 * Uses a sine as a velocity scaled by ForwardMotion to move the object back and forth along the
 * line where y equals minus x. It also rolls the object about z to Sin(fTime) times targetAngle
 * degrees and keeps its x and y angles.
 */
using UnityEngine;

public class ShipMotion : MonoBehaviour
{

    public float CurveSpeed;
    public float targetAngle;
    public float ForwardMotion;
    private float fTime;
	
	void Start () {
	
	}
	
	void Update () {
        fTime += Time.deltaTime * CurveSpeed;
        Vector3 vTarget = new Vector3(Mathf.Sin(fTime),
                                      -Mathf.Sin(fTime),
                                      0.0f);
        transform.position += vTarget * Time.deltaTime * ForwardMotion;
        transform.rotation = Quaternion.Euler(new Vector3(transform.rotation.eulerAngles.x, transform.rotation.eulerAngles.y, Mathf.Sin(fTime)*targetAngle));
    }
}
