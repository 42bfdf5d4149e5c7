public class CombatSceneManager : BaseSceneManager
{
    public enum damageType
    {
        Hull,
        Sail
    }
}
