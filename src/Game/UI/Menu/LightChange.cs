using UnityEngine;
using DG.Tweening;

public class LightChange : MonoBehaviour {
    Light slight;
	// Use this for initialization
	void Start () {
        slight = GetComponent<Light>();
        // Red to green to blue over 1.5 s, then back, repeating forever (-1 loops).
        Sequence mySequence = DOTween.Sequence();
        mySequence.Append(slight.DOColor(Color.red, 0.5f));
        mySequence.Append(slight.DOColor(Color.green, 0.5f));
        mySequence.Append(slight.DOColor(Color.blue, 0.5f));
        mySequence.SetLoops(-1, LoopType.Yoyo);
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
