public struct RoomJobPair
{
    public BaseRoom Room;
    public Job Job;

    public RoomJobPair(BaseRoom room, Job job)
    {
        Room = room;
        Job = job;
    }
}
