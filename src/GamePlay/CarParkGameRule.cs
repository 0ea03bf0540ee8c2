/*
 * Keeps a level's outcome: the first ParkComplete or OutSide notification decides win or failure,
 * and later ones are ignored; a win unlocks the next level.
 */
using UnityEngine;

public class CarParkGameRule : MonoBehaviour
{
    public static CarParkGameRule instance;

    public GameObject userCar;
    public bool isWin = false;
    public bool isFail = false;

    void Awake()
    {
        // Each new rule replaces the static instance.
        instance = this;
        NotificationCenter.DefaultCenter.AddObserver(this, "ParkComplete");
        NotificationCenter.DefaultCenter.AddObserver(this, "OutSide");
    }

    void ParkComplete(NotificationCenter.Notification note)
    {
        if (isWin || isFail) return;
        isWin = true;
        Main.Sington().SetNextLevelUnlock();
        Debug.Log("Park complete: level won");
    }

    void OutSide(NotificationCenter.Notification note)
    {
        if (isWin || isFail) return;
        isFail = true;
        Debug.Log("Out side: level failed");
    }
}
