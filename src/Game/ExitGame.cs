/*
 * Buttons for the exit dialog: Yes quits the application, No destroys the dialog, and ShowMoreGame
 * opens the more-games screen before destroying the dialog.
 */
using UnityEngine;
using WelbeVel.MoreGames;
using WelbeVel.Common;

public class ExitGame : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

    public void Yes()
    {
        Application.Quit();
        Debug.Log("Application.Quit ();");
    }

    public void No()
    {
        Destroy(gameObject);
    }

    public void ShowMoreGame()
    {
        Singleton<MoreGamesManager>.GetInstance().Show();
        Destroy(this.gameObject);
    }

}
