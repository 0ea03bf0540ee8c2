/*
 * Shows a single modal message dialog built from a Resources prefab and reports the user's answer
 * to a target object by method name. AddInfo or AddNoAdInfo first destroys any dialog held in the
 * static field. It then instantiates a new one under the FWindow object and sets its text, buttons
 * and keyword-driven extra panels. The Yes and No handlers send the stored method names to the
 * target with SendMessage and then destroy the dialog.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class InfoWindowsCtrl : MonoBehaviour {

	public const string notenoughMoney = "Not enough cash!\nDo you wanna buy some?";
    public const string checkinternet = "Please check your internet connection";
    public const string notAdCheckinternet = "No Ad Available PLEASE CHECK YOUR INTERNET CONNECTION.";

    [System.Serializable]
    public class SpecialTypePanel
    {
        /// <summary>
        /// When a panel with this flag matches, the main message text is hidden.
        /// </summary>
        public bool hideComanageMessageText = false;
        public List<string> keyWords = new List<string>();
        public List<GameObject> items = new List<GameObject>();

        //检查匹配关键词
        public bool CheckMatchKeyWords(string message)
        {
            // A panel with no keywords never matches. Otherwise every keyword must appear in the
            // message, compared in upper case; for example, keywords "not enough" and "cash" match
            // notenoughMoney.
            if(keyWords.Count == 0)
                return false;
            message = message.ToUpper();
            for (int i = 0; i < keyWords.Count; i++)
            {
                if(!message.Contains(keyWords[i].ToUpper()))
                {
                    return false;
                }
            }
            return true;
        }
    }

	private static InfoWindowsCtrl sington;
	public List<SpecialTypePanel> specialInfoTypes = new List<SpecialTypePanel>();
    public Text info;
    public Transform body;
    public GameObject messTarget;
    public string messFunction;
    public string noFunction;

    public GameObject ok;
    public GameObject yes;
    public GameObject no;

	//检查特殊类型。
	public void CheckSpecialInfoType(string message)
	{
		List<GameObject> visualObjList = new List<GameObject>();
		List<GameObject> offObjList = new List<GameObject>();
		bool hideMessageText = false;
		for (int i = 0; i < specialInfoTypes.Count; i++)
		{
			// Every panel is tested on its own, so several can match one message. One matching
			// panel with hideComanageMessageText is enough to hide the text.
			bool match = specialInfoTypes[i].CheckMatchKeyWords(message);
			// Passes each panel's items with its match result so the two lists switched on and off
			// below can be filled.
			UnlockTypePanel.AddList(ref visualObjList,ref offObjList,specialInfoTypes[i].items,match);
			if(specialInfoTypes[i].hideComanageMessageText && match)
				hideMessageText = true;
		}

		//隐藏主体。
		UnlockTypePanel.ToggleOjectActive(info,!hideMessageText);
		UnlockTypePanel.ToggleOjectActive(visualObjList,true);
		UnlockTypePanel.ToggleOjectActive(offObjList,false);
	}

    public void OnYes()
    {
        // SendMessage calls the named method on the components of messTarget, and then the dialog
        // closes itself.
        messTarget.SendMessage(messFunction);
        Destroy(gameObject);
    }

    public void OnNo()
    {
        // An empty noFunction means No just closes the dialog without notifying the target.
        if (noFunction != string.Empty)
        {
            messTarget.SendMessage(noFunction);
        }
        Destroy(gameObject);
    }

    public static void AddInfo(GameObject target, string info, string yesFunction = "",bool isTip = false,string nofunction = "")
    {
        // Only one dialog exists at a time: the previous one is destroyed before the new one takes
        // its place in the static field.
        if(sington != null){
            Destroy(sington.gameObject);
        }

        sington = ((GameObject)GameObject.Instantiate(Resources.Load("Dialog"))).GetComponent<InfoWindowsCtrl>();
        // Parenting under FWindow, then resetting the scale to one and the anchored position to
        // zero, places the dialog at its anchor regardless of the prefab's own transform.
        sington.transform.parent = GameObject.Find("FWindow").transform;
        sington.transform.localScale = Vector3.one;
        sington.GetComponent<RectTransform>().anchoredPosition = Vector2.zero;
        sington.info.text = info;
        sington.messTarget = target;
        sington.messFunction = yesFunction;
        sington.noFunction = nofunction;

		// Runs after the text is set and uses the same string, so the keyword panels react to this
		// message.
		sington.CheckSpecialInfoType(info);

        // Buttons are hidden by zero scale rather than deactivation. A tip shows only OK, while a
        // question shows Yes and No.
        if (isTip)
        {
            sington.ok.transform.localScale = new Vector3(1, 1, 1);
            sington.yes.transform.localScale = new Vector3(0, 0, 0);
            sington.no.transform.localScale = new Vector3(0, 0, 0);
        }
        else
        {
            sington.ok.transform.localScale = new Vector3(0, 0, 0);
            sington.yes.transform.localScale = new Vector3(1, 1, 1);
            sington.no.transform.localScale = new Vector3(1, 1, 1);
        }
    }
	
    public static void AddNoAdInfo()
    {
        if (sington != null)
        {
            Destroy(sington.gameObject);
        }


        // The no-ad variant uses its own prefab, sets no text or target, and always shows only OK.
        sington = ((GameObject)GameObject.Instantiate(Resources.Load("DialogNoAd"))).GetComponent<InfoWindowsCtrl>();
        sington.transform.parent = GameObject.Find("FWindow").transform;
        sington.transform.localScale = Vector3.one;
        sington.GetComponent<RectTransform>().anchoredPosition = Vector2.zero;
		sington.ok.transform.localScale = new Vector3(1, 1, 1);
		sington.yes.transform.localScale = new Vector3(0, 0, 0);
		sington.no.transform.localScale = new Vector3(0, 0, 0);
    }
}
