/*
 * Replaces a placeholder object with a skin variant. In the "Garage" scene, Start calls ChangeSkin
 * with SceneChanger.index, which loads the "Skin/" + type prefab. It then either destroys the
 * placeholder or spawns a random model from that skin entry, copying the placeholder's position,
 * rotation, parent and local scale.
 */
using UnityEngine;
using System;

public class ItemSkin : MonoBehaviour {

    public static ItemSkin loadSkinItem;
    public ItemSkinMember[] skinList;
    public string type="Tree";

    void Start()
    {
        if (Application.loadedLevelName == "Garage")
        {
            ChangeSkin(SceneChanger.index);
        }
    }

    public void ChangeSkin(int index)
    {
        loadSkinItem =Resources.Load<GameObject>("Skin/" + type).GetComponent<ItemSkin>();
        // density is a keep chance: with 0.3, a roll above 0.3 (about 70% of the time) removes the
        // item with no replacement. The default of 1 always keeps it, because the float roll never
        // exceeds 1.
        if (UnityEngine.Random.Range(0f, 1f) > loadSkinItem.skinList[index].density)
        {
            Destroy(gameObject);
            return;
        }
        GameObject go = (GameObject)Instantiate(loadSkinItem.skinList[index].GetNewItem(), transform.position, transform.rotation);
        go.transform.parent = this.transform.parent;
        go.transform.localScale = this.transform.localScale;
        Destroy(gameObject);
      
    }
}


[Serializable]
public class ItemSkinMember
{
    public string skinName;
    public GameObject[] skinList;
    public float density=1f;

    public GameObject GetNewItem()
    {
        // The integer Random.Range excludes its upper bound, so every element of skinList can be
        // picked.
        return skinList[UnityEngine.Random.Range(0,skinList.Length)];
    }

}
