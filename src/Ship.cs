/*
 * Base ship with public configured stats and runtime hull, sail and speed values. TakeDamage takes
 * full damage off the hull but half off the sails, then recomputes speed in proportion to the
 * remaining sail health. Subclasses override DealDamage and TakeDamage.
 */
using UnityEngine;

public class Ship : MonoBehaviour {
    //stats for all ships
    public float maxSailHealth;
    public int baseAccuracy;
    public float cannonDamage;
    public float maxHullHealth;
    public float baseSpeed;
    public float cannonCD;

    //runtime stats
    [SerializeField]
    protected float hullHealth;
    [SerializeField]
    protected float sailHealth;
    [SerializeField]
    protected float curSpeed;
    


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public float GetHullHealth()
    {
        return hullHealth;
    }

    public float GetCurSpeed()
    {
        return curSpeed;
    }

    //repeatable attack
    public virtual void DealDamage()
    {
        int i = Random.Range(1, 100);
        
        if (i <= baseAccuracy && i % 2 == 0)
        {
        }
    }

    public virtual void TakeDamage(CombatSceneManager.damageType dmgType, float damage)
    {
        if(dmgType == CombatSceneManager.damageType.Hull)
        {
            // Hull health is not clamped, so it can fall below zero; PowderMonkeyJob checks for a
            // value above zero before firing.
            hullHealth -= damage;
        }
        else if(dmgType == CombatSceneManager.damageType.Sail)
        {
            sailHealth -= damage / 2;
            UpdateSpeed();

        }
        else
        {
            Debug.Log("Unrecognised damage type: " + dmgType);
        }
    }

    //adjusts speed based on sails' health
    protected virtual void UpdateSpeed()
    {
        float percHealth = (sailHealth / maxSailHealth) * 100;
        Debug.Log("Sail health %: " + percHealth);

        // Example: maxSailHealth 200 and sailHealth 150 give 75%, so with baseSpeed 10 the new
        // speed is 7.5.
        curSpeed = (baseSpeed / 100) * percHealth;

        Debug.Log("New ships speed: " + curSpeed);
    }
}
