/*
 * Player ship that also tracks a cannon cooldown and its rooms. It attacks the HostileShip on
 * hostileShip with the same roll the enemy uses. A hull hit also damages one random room, and a
 * sail hit costs full damage instead of the base class's half.
 */
using System;
using UnityEngine;

public class PlayerShip : Ship{

    public GameObject hostileShip;
    public float curCannonCD;
    public BaseRoom[] rooms;
    
    
    // Use this for initialization
    void Start ()
    {
        hullHealth = maxHullHealth;
        sailHealth = maxSailHealth;
        curSpeed = baseSpeed;
        curCannonCD = cannonCD;
    }
	
	// Update is called once per frame
	void Update ()
    {
		
	}

    public override void DealDamage()
    {
        int i = UnityEngine.Random.Range(1, 100);
        if (i <= baseAccuracy)
        {
            if (i % 2 == 0)
            {
                hostileShip.GetComponent<HostileShip>().TakeDamage(CombatSceneManager.damageType.Sail, cannonDamage);
                Debug.Log("Player Hits Sail!");
            }
            else
            {
                hostileShip.GetComponent<HostileShip>().TakeDamage(CombatSceneManager.damageType.Hull, cannonDamage);
                Debug.Log("Player Hits Hull!");
            }
        }
    }

    protected override void UpdateSpeed()
    {
        base.UpdateSpeed();
    }

    public override void TakeDamage(CombatSceneManager.damageType dmgType, float damage)
    {
        if (dmgType == CombatSceneManager.damageType.Hull)
        {
            hullHealth -= damage;
            // The integer Range excludes the maximum, so any index from 0 to Length-1 can be
            // picked.
            BaseRoom room = rooms[UnityEngine.Random.Range(0, rooms.Length)];
            Debug.Log("The " + room.name + " room took " + damage + " damage!");
            // Rooms take whole-number damage; RoundToInt rounds halves to even, so 12.5 becomes
            // 12.
            room.TakeDamage(Mathf.RoundToInt(damage));
        }
        else if (dmgType == CombatSceneManager.damageType.Sail)
        {
            sailHealth -= damage;
            UpdateSpeed();
        }
        else
        {
            Debug.Log("Unrecognised damage type: " + dmgType);
        }
    }
}
