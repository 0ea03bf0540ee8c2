/*
 * Loops this object's material colour through half-strength red, green and yellow, 0.3 seconds
 * each, with a DOTween sequence built once in Start.
 */
using UnityEngine;
using DG.Tweening;

public class ColorDoor : MonoBehaviour {
    Material mat;

    void Start() {
        this.mat = this.GetComponent<Renderer>().material;
        Sequence sequence = DOTween.Sequence();
        // Multiplying a Color by 0.5 scales all four channels, so alpha is halved as well.
        sequence.Append(this.mat.DOColor(Color.red * 0.5f, 0.3f));
        sequence.Append(this.mat.DOColor(Color.green * 0.5f, 0.3f));
        sequence.Append(this.mat.DOColor(Color.yellow * 0.5f, 0.3f));
        sequence.SetEase(Ease.Linear).SetLoops(-1, LoopType.Restart);
    }
}
