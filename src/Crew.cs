using UnityEngine;

public class Crew : MonoBehaviour
{
}
