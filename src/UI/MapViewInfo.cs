/*
 * Fills one map preview entry with a title, a picture and a lock state.
 */
using UnityEngine;
using UnityEngine.UI;

public class MapViewInfo: MonoBehaviour
{

    public Text name;

    public Image view;

    public Image lockImage;
	
	void Start () {
	    
	}

    public void Show(Sprite image, string map,bool lockmap)
    {
        Debug.Log("ggg");
        name.text=map;
        view.sprite = image;
        // A locked map shows the lock icon and dims the picture by tinting it 50% gray; an
        // unlocked map hides the icon and uses white, which leaves the picture untinted.
        if (lockmap)
        {
            lockImage.enabled = true;
            view.color=new Color(0.5f,0.5f, 0.5f, 1f);
        }
        else
        {
            lockImage.enabled = false;
            view.color = Color.white;
        }
    }
}
