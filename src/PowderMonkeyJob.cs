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
    private JobState jobState = JobState.GettingAmmo;


    private void Awake()
    {
        GameObject gameControllerGO = GameObject.FindGameObjectWithTag("GameController");
        if (gameControllerGO != null)
        {
            gameController = gameControllerGO.GetComponent<GameController>();
        }
    }

    public override IEnumerator DoWork()
    {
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

    }
}
