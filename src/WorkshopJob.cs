/*
 * Repair job that picks the lowest-health damaged room not yet assigned, heals it once a second
 * and stops when the room is full. A static field holds the instance set in Awake, which Instance
 * exposes.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

public class WorkshopJob : Job
{

    private GameController gameController;
    private List<BaseRoom> assignedRooms = new List<BaseRoom>();

    private static WorkshopJob workshop = null;

    public WorkshopJob()
    {
    }

    public static WorkshopJob Instance
    {
        get
        {
            if (workshop == null)
            {
                workshop = new WorkshopJob();
            }
            return workshop;
        }
    }

    private void Awake()
    {
        workshop = this;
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
            FixRoom();

            yield return new WaitForSeconds(1f);
        }
    }

    public override BaseRoom GetWorkingRoom()
    {
        // Rooms are matched to assignedRooms by name, so two rooms with the same name count as
        // one.
        var damagedRooms = gameController.GetDamagedRooms().Where(x => !assignedRooms.Any(y => y.name == x.name));

        if (workRoom == null && damagedRooms.Any())
        {
            workRoom = damagedRooms.FirstOrDefault();
            assignedRooms.Add(workRoom);
        }

        return GetWorkRoom();
    }

    private void FixRoom()
    {
        if (workRoom != null && workRoom.IsRoomDamaged())
        {
            // Clamp gives 10, or MaxHealth when MaxHealth is under 10.
            workRoom.GiveHealth(Mathf.Clamp(10, 0, workRoom.MaxHealth));
            // Because the test is >=, going past MaxHealth still counts as full: the room is freed
            // from assignedRooms and the DoWork loop ends.
            if (workRoom.RoomHealth() >= workRoom.MaxHealth)
            {
                assignedRooms.Remove(workRoom);
                workRoom = null;
                StopJob = true;
            }
        }
        else
        {
            workRoom = GetWorkingRoom();
        }
    }
}
