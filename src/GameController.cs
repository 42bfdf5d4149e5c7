/*
 * At Awake, maps every object tagged Room to its BaseRoom and Job components, then answers lookups
 * over that map by object name, by job, by a point inside a room's 2D collider, and for damaged
 * rooms. GetPath builds waypoint transforms between two rooms, moving one deck at a time through
 * rooms that contain stairs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class GameController : MonoBehaviour
{

    public Crew SelectedCrew;

    private Dictionary<GameObject, RoomJobPair> roomNodes;

    private void Awake()
    {
        roomNodes = new Dictionary<GameObject, RoomJobPair>();

        GameObject[] rooms = GameObject.FindGameObjectsWithTag("Room");
        foreach(var room in rooms)
        {
            roomNodes.Add(room, new RoomJobPair(room.GetComponent<BaseRoom>(), room.GetComponent<Job>()));
        }
    }

    public BaseRoom GetRoomByName(string roomName)
    {
        return roomNodes.FirstOrDefault(x => x.Key.name.Equals(roomName)).Value.Room;
    }

    public BaseRoom GetRoomByJob(Job job)
    {
        return roomNodes.FirstOrDefault(x => x.Value.Job != null && x.Value.Job.Equals(job)).Value.Room;
    }

    public Job GetJobByRoomName(string roomName)
    {
        return roomNodes.FirstOrDefault(x => x.Key.name.Equals(roomName)).Value.Job;
    }

    public RoomJobPair GetRoomAndJobByRoomName(string roomName)
    {
        return roomNodes.FirstOrDefault(x => x.Key.name.Equals(roomName)).Value;
    }

    public Transform GetRoomTransformByRoomName(string roomName)
    {
        // Lookups are linear scans. If no object has the name, FirstOrDefault yields the default
        // pair, whose Key is null, so reading transform throws NullReferenceException.
        return roomNodes.FirstOrDefault(x => x.Key.name.Equals(roomName)).Key.transform;
    }

    public BaseRoom DetectRoom(Vector3 position)
    {
        return roomNodes.FirstOrDefault(x => x.Key.GetComponent<Collider2D>().bounds.Contains(position)).Value.Room;
    }

    /// <summary>
    /// Returns an IEnumerator rather than an IEnumerable, so callers step it with MoveNext and
    /// Current instead of foreach.
    /// </summary>
    public IEnumerator<BaseRoom> GetRooms()
    {
        foreach (var room in roomNodes)
        {
            yield return room.Value.Room;
        }
    }

    public List<BaseRoom> GetDamagedRooms()
    {
        List<BaseRoom> damagedRooms = new List<BaseRoom>();

        foreach (var room in roomNodes)
        {
            if (room.Value.Room.IsRoomDamaged())
            {
                damagedRooms.Add(room.Value.Room);
            }
        }

        // Sorted ascending by RoomHealth, so the lowest-health room comes first; WorkshopJob takes
        // the first unassigned entry.
        return damagedRooms.OrderBy(x => x.RoomHealth()).ToList();
    }

    public List<Transform> GetPath(BaseRoom a, BaseRoom b)
    {
        List<Transform> returnPath = new List<Transform>();
        if (a.deckLevel == b.deckLevel)
        {
            returnPath.Add(b.gameObject.transform);
            return returnPath;
        }
        else if (a.deckLevel != b.deckLevel && a.ContainsStairs)
        {
            // A positive difference means b has the higher deck number, so the next waypoint is
            // the stairs room one deck up; otherwise it is the one a deck down.
            if (b.deckLevel - a.deckLevel > 0)
            {
                returnPath.Add(roomNodes.FirstOrDefault(x => x.Value.Room.deckLevel == a.deckLevel + 1 && x.Value.Room.ContainsStairs).Key.transform);
            }
            else
            {
                returnPath.Add(roomNodes.FirstOrDefault(x => x.Value.Room.deckLevel == a.deckLevel - 1 && x.Value.Room.ContainsStairs).Key.transform);
            }
        }
        else
        {
            returnPath.Add(roomNodes.FirstOrDefault(x => x.Value.Room.deckLevel == a.deckLevel && x.Value.Room.ContainsStairs).Key.transform);
        }

        if (b.transform.position != returnPath.LastOrDefault().transform.position)
        {
            // Recurses from the room that owns the last waypoint. Example: a is on deck 1 without
            // stairs and b is on deck 3. The path is the stairs on deck 1, then deck 2, then deck
            // 3, then b, because the last call sees equal decks and adds b.
            returnPath.AddRange(GetPath(roomNodes.FirstOrDefault(x => x.Key.transform == returnPath.LastOrDefault().transform).Value.Room, b));
        }

        return returnPath;
    }
}
