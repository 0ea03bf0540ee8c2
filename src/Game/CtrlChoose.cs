/*
 * Stores the chosen control scheme as index 0, 1 or 2 under the PlayerPrefs key "CtrlType" and
 * keeps only the matching marker in yess active.
 */
using UnityEngine;


public class CtrlChoose : MonoBehaviour {

    public GameObject[] yess;
    public int nowChoose;

    // Use this for initialization
    void Start () 
    {
        nowChoose = PlayerPrefs.GetInt("CtrlType", 0);
        Freash();
    }

    void Freash()
    {
        foreach(GameObject g in yess)
            g.SetActive(false);
        // The stored index goes straight into yess, so yess needs at least three entries to cover
        // Choose3.
        yess[nowChoose].SetActive(true);
    }
	
    public void Choose1()
    {
        nowChoose = 0;
        PlayerPrefs.SetInt("CtrlType", nowChoose);
        Freash();
    }

    public void Choose2()
    {
        nowChoose = 1;
        PlayerPrefs.SetInt("CtrlType", nowChoose);
        Freash();
    }

    public void Choose3()
    {
        nowChoose = 2;
        PlayerPrefs.SetInt("CtrlType", nowChoose);
        Freash();
    }
}
