public enum EncounterTypes
{
    Adventure,
    Combat,
    Port,
    Storm,
    Treasure
}
