/*
 * Abstract base for crew jobs that holds the room a job works in and the flags subclasses use.
 * DoWork is a coroutine that subclasses override to loop until StopWork sets StopJob.
 */
using UnityEngine;
using System.Collections;

public abstract class Job : MonoBehaviour
{
    protected BaseRoom workRoom;
    public bool IsActive;
    public bool StopJob;
    public bool roomFound;

    public BaseRoom GetWorkRoom()
    {
        return workRoom;
    }

    public virtual IEnumerator DoWork()
    {
        yield return new WaitForSeconds(0.1f);
    }

    public virtual BaseRoom GetWorkingRoom()
    {
        return workRoom;
    }

    public void SetWorkingRoom(BaseRoom room)
    {
        workRoom = room;
    }

    public void StopWork()
    {
        StopJob = true;
    }

    public void GiveHealth(int healthToGive)
    {
    }
}
