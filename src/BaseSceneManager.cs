using UnityEngine;

public class BaseSceneManager : MonoBehaviour
{
    public bool encounterBegun;
}
