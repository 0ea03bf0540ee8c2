/*
 * Forwards each Unity EventSystem callback this component receives to a serialized UnityEvent
 * picked by EventTriggerType, so handlers can be wired in the Inspector or added from code. Each
 * interface method calls the matching Invoke...Action method. That method looks the event up
 * through a Get...Action switch and passes it to InvokeEvnet. Events are split into three groups
 * by payload (PointerEventData, BaseEventData and AxisEventData), and each group has its own Add,
 * Invoke and Get method. The Add methods use the same Get lookup, so a trigger type only resolves
 * within the group whose Get method lists it.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public partial class EventTriggerCallback : MonoBehaviour, 
IPointerUpHandler,
IEventSystemHandler,
IPointerDownHandler,
IDragHandler,
IPointerEnterHandler,
IPointerExitHandler,
IDropHandler,
IScrollHandler,
IUpdateSelectedHandler,
ISelectHandler,
IDeselectHandler,
IMoveHandler,
IInitializePotentialDragHandler,
IBeginDragHandler,
IEndDragHandler,
ISubmitHandler,
ICancelHandler,
IPointerClickHandler
{
    //监听pointer回调方法。
    public void AddPointerEventListener(EventTriggerType type,System.Action<PointerEventData> callBack)
    {
        // Resolves the event for the type. For a type from another group, such as Select, this is
        // null after an error is logged, and that null is what gets passed on with the callback.
        var evnet = GetPointerEventAction(type);
        AddListener(ref evnet, callBack, true);
    }

    //启用pointer回调事件。
    public void InvokePointerEventAction(EventTriggerType type,PointerEventData eventData)
    {
        // Public so code can replay a pointer event, for example firing the Click event with a
        // built PointerEventData, through the same enabled check as real input.
        var evnet = GetPointerEventAction(type);
        InvokeEvnet(evnet,eventData);
    }

    //获取pointer回调事件
    public PointerEventAction GetPointerEventAction(EventTriggerType type)
    {
        // Maps each of the eleven pointer-type triggers to its own field. Any other
        // EventTriggerType falls through to the error log below.
        if(type == EventTriggerType.PointerEnter)
            return OnPointerEnterAction;
        if(type == EventTriggerType.PointerExit)
            return OnPointerExitAction;
        if(type == EventTriggerType.PointerDown)
            return OnPointerDownAction;
        if(type == EventTriggerType.PointerUp)
            return OnPointerUpAction;
        if(type == EventTriggerType.PointerClick)
            return OnPointerClickAction;
        if(type == EventTriggerType.Scroll)
            return OnScrollAction;
        if(type == EventTriggerType.BeginDrag)
            return OnBeginDragAction;
        if(type == EventTriggerType.Drag)
            return OnDragAction;
        if(type == EventTriggerType.Drop)
            return OnDropAction;
        if(type == EventTriggerType.EndDrag)
            return OnEndDragAction;
        if(type == EventTriggerType.InitializePotentialDrag)
            return OnInitializePotentialDragAction;
        // Returns null rather than throwing so callers can continue. InvokeEvnet ignores a null
        // event, so an unmapped type simply fires nothing.
        Debug.LogError("Unknow PointerEventData Action " + type.ToString());
        return null;
    }

    //添加通过基础回调。
    public void AddBaseEventListener(EventTriggerType type,System.Action<BaseEventData> callBack)
    {
        // Uses the same lookup pattern as the pointer path, but only Select, Deselect,
        // UpdateSelected, Cancel and Submit resolve here.
        var evnet = GetBaseEventAction(type);
        AddListener(ref evnet, callBack, true);
    }

    //调用基础回调。
    public void InvokeBaseEventAction(EventTriggerType type,BaseEventData eventData)
    {
        var evnet = GetBaseEventAction(type);
        InvokeEvnet(evnet,eventData);
    }

    //获取基础回调。
    public BaseEventAction GetBaseEventAction(EventTriggerType type)
    {
        // Only the five selection and navigation triggers that carry BaseEventData are mapped
        // here. Pointer types and Move end in the error log.
        if(type == EventTriggerType.Select)
            return OnSelectAction;
        if(type == EventTriggerType.Deselect)
            return OnDeselectAction;
        if(type == EventTriggerType.UpdateSelected)
            return OnUpdateSelectedAction;
        if(type == EventTriggerType.Cancel)
            return OnCancelAction;
        if(type == EventTriggerType.Submit)
            return OnSubmitAction;
        Debug.LogError("Unknow PointerEventData Action " + type.ToString());
        return null;
    }

    //添加Axis回调。
    public void AddAxisEventListener(EventTriggerType type,System.Action<AxisEventData> callBack)
    {
        var eventAction = GetAxisEventAction(type);
        AddListener(ref eventAction, callBack, true);
    }

    //调用Axis回调。
    public void InvokeAxisEventAction(EventTriggerType type,AxisEventData eventData)
    {
        var evnet = GetAxisEventAction(type);
        InvokeEvnet(evnet,eventData);
    }

    /// <summary>
    /// Move is the only trigger carrying AxisEventData, so every other type logs an error and
    /// yields null.
    /// </summary>
    public AxisEventAction GetAxisEventAction(EventTriggerType type)
    {
        if(type == EventTriggerType.Move)
            return OnMoveAction;
        Debug.LogError("Unknow AxisEventData Action " + type.ToString());
        return null;
    }

    /// <summary>
    /// Non-generic subclasses marked Serializable give the generic UnityEvent types a form Unity
    /// can serialize and show in the Inspector.
    /// </summary>
    [System.Serializable] public class PointerEventAction:UnityEvent<PointerEventData>{}
    [System.Serializable] public class BaseEventAction:UnityEvent<BaseEventData>{}
    [System.Serializable] public class AxisEventAction : UnityEvent<AxisEventData> { }

    /// <summary>
    /// Unlike the pointer events below, these base and axis events have no initializer, so the null
    /// check in InvokeEvnet also guards them.
    /// </summary>
    [SerializeField] BaseEventAction OnSelectAction;
    [SerializeField] BaseEventAction OnDeselectAction;
    [SerializeField] BaseEventAction OnUpdateSelectedAction;
    [SerializeField] BaseEventAction OnCancelAction;
    [SerializeField] BaseEventAction OnSubmitAction;

    [SerializeField] AxisEventAction OnMoveAction;

    [SerializeField] PointerEventAction OnPointerEnterAction = new PointerEventAction();
    [SerializeField] PointerEventAction OnPointerExitAction = new PointerEventAction();
    [SerializeField] PointerEventAction OnPointerDownAction = new PointerEventAction();
    [SerializeField] PointerEventAction OnPointerUpAction = new PointerEventAction();
    [SerializeField] PointerEventAction OnPointerClickAction = new PointerEventAction();
    [SerializeField] PointerEventAction OnBeginDragAction = new PointerEventAction();
    [SerializeField] PointerEventAction OnDragAction = new PointerEventAction();
    [SerializeField] PointerEventAction OnDropAction = new PointerEventAction();
    [SerializeField] PointerEventAction OnEndDragAction = new PointerEventAction();
    [SerializeField] PointerEventAction OnInitializePotentialDragAction = new PointerEventAction();
    [SerializeField] PointerEventAction OnScrollAction = new PointerEventAction();

    //Invoke回调方法。
    public void InvokeEvnet<T1,T2>(T1 action,T2 eventData) where T1:UnityEvent<T2>
    {
        // This is checked at invoke time, so disabling the component silences every event routed
        // through here, including calls made directly through the public Invoke methods.
        if(!enabled)
            return;
        // A null event, whether from an unmapped type or an unset field, is skipped instead of
        // throwing.
        if(action != null)
            action.Invoke(eventData);
    }

    /// <summary>
    /// Each interface method only forwards its data with the matching trigger type. The lookup
    /// decides which serialized event fires.
    /// </summary>
    public void OnPointerEnter(PointerEventData eventData)
    {
        InvokePointerEventAction(EventTriggerType.PointerEnter, eventData);
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        InvokePointerEventAction(EventTriggerType.PointerExit, eventData);
    }
    public void OnPointerDown(PointerEventData eventData)
    {
        InvokePointerEventAction(EventTriggerType.PointerDown, eventData);
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        InvokePointerEventAction(EventTriggerType.PointerUp, eventData);
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        InvokePointerEventAction(EventTriggerType.PointerClick, eventData);
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        InvokePointerEventAction(EventTriggerType.BeginDrag, eventData);
    }

    public void OnDrag(PointerEventData eventData)
    {
        InvokePointerEventAction(EventTriggerType.Drag, eventData);
    }

    public void OnDrop(PointerEventData eventData)
    {
        InvokePointerEventAction(EventTriggerType.Drop, eventData);
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        InvokePointerEventAction(EventTriggerType.EndDrag, eventData);
    }

    public void OnInitializePotentialDrag(PointerEventData eventData)
    {
        InvokePointerEventAction(EventTriggerType.InitializePotentialDrag, eventData);
    }

    public void OnScroll(PointerEventData eventData)
    {
        InvokePointerEventAction(EventTriggerType.Scroll, eventData);
    }

    /// <summary>
    /// Selection, submit and cancel callbacks go through the BaseEventData group.
    /// </summary>
    public void OnSelect(BaseEventData eventData)
    {
        InvokeBaseEventAction(EventTriggerType.Select, eventData);
    }

    public void OnDeselect(BaseEventData eventData)
    {
        InvokeBaseEventAction(EventTriggerType.Deselect, eventData);
    }

    public void OnUpdateSelected(BaseEventData eventData)
    {
        InvokeBaseEventAction(EventTriggerType.UpdateSelected, eventData);
    }

    public void OnCancel(BaseEventData eventData)
    {
        InvokeBaseEventAction(EventTriggerType.Cancel, eventData);
    }

    public void OnSubmit(BaseEventData eventData)
    {
        InvokeBaseEventAction(EventTriggerType.Submit, eventData);
    }

    /// <summary>
    /// Move is routed through the axis group, where it is the only member.
    /// </summary>
    public void OnMove(AxisEventData eventData)
    {
        InvokeAxisEventAction(EventTriggerType.Move, eventData);
    }
}
