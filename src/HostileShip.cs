/*
 * Enemy ship that fills its runtime hull, sail and speed values from the configured maxima at
 * Start and, on DealDamage, rolls to hit the PlayerShip on playerShip.
 */
using UnityEngine;

public class HostileShip : Ship{

    public GameObject playerShip;

    // Use this for initialization
    void Start ()
    {
        hullHealth = maxHullHealth;
        sailHealth = maxSailHealth;
        curSpeed = baseSpeed;
    }
	
	// Update is called once per frame
	void Update (){
	
	}

    public override void DealDamage()
    {
        // The integer Range excludes 100, so the roll is 1 to 99. A roll at or below baseAccuracy
        // hits: even rolls hit the sail, odd rolls the hull.
        int i = Random.Range(1, 100);
        
        if(i <= baseAccuracy)
        {
            if (i % 2 == 0)
            {
                playerShip.GetComponent<PlayerShip>().TakeDamage(CombatSceneManager.damageType.Sail, cannonDamage);
                Debug.Log("Enemy Hits Sail!");
            }
            else
            {
                playerShip.GetComponent<PlayerShip>().TakeDamage(CombatSceneManager.damageType.Hull, cannonDamage);
                Debug.Log("Enemy Hits Hull!");
            }
        }
    }
}
