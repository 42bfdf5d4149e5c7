using UnityEngine;

public class CombatSceneManager : BaseSceneManager
{
    public enum damageType
    {
        Hull,
        Sail
    }

    public PlayerShip playerShip;
    public HostileShip hostileShip;
    private float hostileCannonCD;

    void Start()
    {
        hostileCannonCD = hostileShip.cannonCD;
    }

    void Update()
    {
        if (encounterBegun && playerShip.GetHullHealth() > 0 && hostileShip.GetHullHealth() > 0)
        {
            playerShip.curCannonCD -= Time.deltaTime;
            hostileCannonCD -= Time.deltaTime;
            if (hostileCannonCD <= 0)
            {
                hostileShip.DealDamage();
                hostileCannonCD = hostileShip.cannonCD;
            }
        }
    }
}
