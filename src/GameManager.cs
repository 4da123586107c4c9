using UnityEngine;

/// <summary>
/// Holds the level being played and counts its completed tasks.
/// </summary>
public class GameManager : MonoBehaviour
{
    public static GameManager Instance;
    public int CurrentLevel;
    public int Objectives;

    void Awake()
    {
        Instance = this;
    }

    public void TaskComplete()
    {
        Objectives++;
    }
}
