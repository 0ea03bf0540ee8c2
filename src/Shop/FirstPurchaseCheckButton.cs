/*
 * Shows or hides its own GameObject from FirstPurchaseSingleton's answer, half a second after
 * Start and again whenever CheckAllButtonState sweeps the scene.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class FirstPurchaseCheckButton : MonoBehaviour
{
    void Start()
    {
        // The this check skips the call if the component was destroyed during the delay.
        DOVirtual.DelayedCall(0.5f,()=>{ if (this) CheckButtonState(); });
    }
    
    public bool CheckButtonState()
    {
        bool firstPurchaseState = false;
        firstPurchaseState = FirstPurchaseSingleton.instance.CheckButtonState();
        gameObject.SetActive(firstPurchaseState);

        return firstPurchaseState;
    }

    public static void CheckAllButtonState()
    {
        // FindObjectsOfType returns active objects only, so buttons already hidden are not checked
        // again.
        var self = FindObjectsOfType<FirstPurchaseCheckButton>();
        for (int i = 0; i < self.Length; i++)
        {
            self[i].CheckButtonState();
        }

    }
    
}
