using UnityEngine;

public class BaseRoom : MonoBehaviour
{
    public int deckLevel;
    public bool ContainsStairs;
    public int MaxHealth;
    private int health;

    private void Awake()
    {
        health = MaxHealth;
    }

    public void TakeDamage(int damage)
    {
        health = Mathf.Clamp(health - damage, 0, MaxHealth);
    }

    public void GiveHealth(int healthToGive)
    {
        health = Mathf.Clamp(health + healthToGive, 0, MaxHealth);
    }

    public int RoomHealth()
    {
        return health;
    }

    public bool IsRoomDamaged()
    {
        return health < MaxHealth;
    }
}
