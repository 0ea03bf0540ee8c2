/*
 * Lets a plain System.Action<T2> subscribe to or unsubscribe from a UnityEvent<T2> by rebuilding
 * it as a UnityAction<T2>.
 */
using UnityEngine.Events;

public partial class EventTriggerCallback
{
    //添加(flag为true)或移除回调方法。
    public void AddListener<T1,T2>(ref T1 action, System.Action<T2> callBack, bool flag) where T1:UnityEvent<T2>
    {
        // Delegates of one type over the same target and method compare equal, so a rebuilt call
        // matches one added earlier and RemoveListener can drop it.
        var call = (UnityAction<T2>)System.Delegate.CreateDelegate(typeof(UnityAction<T2>), callBack.Target, callBack.Method);
        if(flag)
            action.AddListener(call);
        else
            action.RemoveListener(call);
    }
}
