/*
 * Crew job that alternates between fetching ammo and trying to fire the player's cannon. Awake
 * finds the GameController and PlayerShip by tag. DoWork flips jobState every 0.1 seconds, so a
 * fire attempt comes about every 0.2 seconds until StopJob is set.
 */
using UnityEngine;
using System.Collections;

public class PowderMonkeyJob : Job
{

    public enum JobState
    {
        GettingAmmo = 1,
		FiringCannon = 2
    }

    private AmmoType ammoType;
    private GameController gameController;
    private PlayerShip playerShip;
    private JobState jobState = JobState.GettingAmmo;


    private void Awake()
    {
        GameObject gameControllerGO = GameObject.FindGameObjectWithTag("GameController");
        if (gameControllerGO != null)
        {
            gameController = gameControllerGO.GetComponent<GameController>();
        }
        GameObject playerShipGO = GameObject.FindGameObjectWithTag("Player");
        if (playerShipGO != null)
        {
            playerShip = playerShipGO.GetComponent<PlayerShip>();
        }
    }

    public override IEnumerator DoWork()
    {
        // StopJob is cleared at the start so an earlier StopWork does not end this run. jobState
        // is not reset, so a restart resumes from the state it stopped in.
        StopJob = false;
        while (!StopJob)
        {
            switch (jobState)
            {
                case JobState.GettingAmmo:
                    GetAmmo();
                    jobState = JobState.FiringCannon;
                    break;
                case JobState.FiringCannon:
                    FireCannon();
                    jobState = JobState.GettingAmmo;
                    break;
            }
            yield return new WaitForSeconds(0.1f);
        }
    }

    public void ChangeShot(AmmoType newAmmoType)
    {
        ammoType = newAmmoType;
    }
    
    void GetAmmo()
    {

    }

    void FireCannon()
    {
        // the cooldown runs down only in combat; a sunk ship does not fire
        if (playerShip.curCannonCD <= 0 && playerShip.GetHullHealth() > 0)
        {
            playerShip.DealDamage();
            // Resetting the cooldown to cannonCD blocks further shots until it drops back to zero
            // or below.
            playerShip.curCannonCD = playerShip.cannonCD;
        }
    }
}
