using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Crew : MonoBehaviour
{
    public Job job;
    public float speed;
    private GameController gameController;
    private BaseRoom workRoom;
    private List<Transform> path;

    private void Awake()
    {
        GameObject gameControllerGO = GameObject.FindGameObjectWithTag("GameController");
        if (gameControllerGO != null)
        {
            gameController = gameControllerGO.GetComponent<GameController>();
        }
    }

    void Update()
    {
        if (job.IsActive)
        {
            // the job's work is now in another room: end it here and go there
            if (job.GetWorkRoom() != null && job.GetWorkRoom() != workRoom)
            {
                job.StopWork();
            }
            return;
        }

        if (path == null)
        {
            workRoom = job.GetWorkingRoom() ?? gameController.GetRoomByJob(job);
            path = gameController.GetPath(gameController.DetectRoom(transform.position), workRoom);
        }

        if (path.Count > 0)
        {
            transform.position = Vector3.MoveTowards(transform.position, path[0].position, speed * Time.deltaTime);
            if (transform.position == path[0].position)
            {
                path.RemoveAt(0);
            }
        }
        else
        {
            path = null;
            job.roomFound = true;
            job.IsActive = true;
            StartCoroutine(Work());
        }
    }

    private IEnumerator Work()
    {
        IEnumerator work = job.DoWork();
        while (work.MoveNext())
        {
            yield return work.Current;
        }
        job.IsActive = false;
        job.roomFound = false;
    }
}
