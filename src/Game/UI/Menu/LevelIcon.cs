/*
 * Shows one level button in a locked or unlocked state, and starts that level when an unlocked
 * button is clicked. level, showedLevelNum, starCount and the two sprites must be set before
 * SetLock or SetUnLock is called, because both read them. A click stores level in Main and loads
 * the ingame scene through Loading.
 */
using UnityEngine;
using UnityEngine.UI;

using GameDataEditor;

public class LevelIcon : MonoBehaviour
{
    public intImageItem intImage;

    public Text levelText;

    public Image lockimage;
    public Image[] stars;
    public Image star;
    public Sprite lightStar;
    public Sprite darkStar;

    // data

    public int level;
    public string showedLevelNum;

    public int starCount;
    public bool islock;

    // Icon style, 需要外部设置，是一个样式标识
    public Sprite lockedImage;
    public Sprite unlockedSprite;
    
    // Use this for initialization
    void Start()
    {
    }

    void Update()
    {

    }

    public void SetLock()
    {
        islock = true;
        lockimage.enabled = true;
        lockimage.gameObject.SetActive(true);
        star.transform.localScale = Vector3.zero;
        GetComponent<Image>().sprite = lockedImage;
        levelText.gameObject.SetActive(false);
    }
    public void SetUnLock()
    {
        islock = false;
        lockimage.enabled = false;
        lockimage.gameObject.SetActive(false);
        star.transform.localScale = Vector3.one;
        levelText.gameObject.SetActive(true);

        levelText.text = showedLevelNum;

        GetComponent<Image>().sprite = unlockedSprite;


        // 显示星星数量
        for (int i = 0; i < stars.Length; ++ i)
        {
            if (i < starCount)
            {
                stars[i].gameObject.SetActive(true);
            }
            else
            {
                stars[i].gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Draws the label as digit sprites, one slot per character of showedLevelNum. For "12", slot 0
    /// gets nums[1], slot 1 gets nums[2], and any further slots are hidden. Each character must be
    /// a digit, because it is parsed with int.Parse and used as an index into nums.
    /// </summary>
    void SetLevelShowNum()
    {
        if (levelText != null)
        {
            levelText.enabled = true;
            levelText.text = showedLevelNum;
        }
        if (intImage.placeImage.Length > 0)
        {
            int placeNum = showedLevelNum.Length;
            for (int i = 0; i < intImage.placeImage.Length; i++)
            {
                if (i < placeNum)
                {
                    intImage.placeImage[i].gameObject.SetActive(true);
                    int nownum = int.Parse(showedLevelNum.Substring(i, 1));
                    intImage.placeImage[i].sprite = intImage.nums[nownum];
                }
                else
                {
                    intImage.placeImage[i].gameObject.SetActive(false);
                }
            }

        }
    }

    public void OnClick()
    {
        // Locked icons ignore clicks. The nowlevel setter also refreshes Main's cached current and
        // next level records.
        if (!islock)
        {
            Main.Sington().nowlevel = level;
            Loading.LoadScene("ingame");
        }
    }
    public void onNext()
    {
    }
}
/// <summary>
/// Serializable so the digit slots and digit sprites can be assigned in the inspector. nums is
/// indexed by digit value.
/// </summary>
[System.Serializable]
public class intImageItem
{
    public Image[] placeImage;
    public Sprite[] nums;
}
