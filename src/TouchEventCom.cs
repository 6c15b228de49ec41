/*
 * Lets code attach one callback per pointer or drag phase to a UI object and forwards Unity's
 * EventTrigger callbacks to them, and offers static helpers that pass a pointer event through to
 * the object beneath. Each Add method creates its TouchEvent on first use and clears it before
 * adding, so a phase keeps only the latest action. Each override invokes the matching event if it
 * has been created. Pointer down and up also fire the click-begin and click-end events first. The
 * overrides do not call the base EventTrigger methods, so entries in its triggers list are not
 * run.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using XLua;

/// <summary>
/// Marks the type for xLua, which generates bindings so Lua scripts can call its public members.
/// </summary>
[LuaCallCSharp]
public class TouchEventCom : EventTrigger
{
    /// <summary>
    /// Stays null until AddClickBeginListener runs; OnPointerDown invokes it ahead of
    /// pointerDownEvent.
    /// </summary>
    private TouchEvent clickBeginEvent;      //点击开始事件
    /// <summary>
    /// Invoked by OnPointerUp ahead of pointerUpEvent.
    /// </summary>
    private TouchEvent clickEndEvent;        //点击结束事件
    private TouchEvent clickEvent;           //点击事件

    private TouchEvent dragBeginEvent;       //拖拽开始事件
    private TouchEvent dragEndEvent;         //拖拽结束事件
    private TouchEvent dragEvent;            //拖拽事件

    /// <summary>
    /// The four pointer events below, like those above, stay null until their Add method is called.
    /// </summary>
    private TouchEvent pointerUpEvent;          //抬起事件
    private TouchEvent pointerEnterEvent;       //进入事件
    private TouchEvent pointerDownEvent;        //按下事件
    private TouchEvent pointerExitEvent;        //退出事件

    /// <summary>
    /// Empty; events are set up by the Add methods rather than at startup.
    /// </summary>
    private void Start()
    {
    }

    /// <summary>
    /// 按下 不做任何事情 为了能向下传递
    /// </summary>
    /// <param name="data"></param>
    /// <param name="function"></param>
    public static void PassEventPointerDown(PointerEventData data, object function)
    {
        // The cast throws InvalidCastException unless function is an
        // EventFunction<IPointerDownHandler>, such as ExecuteEvents.pointerDownHandler.
        PassEvent(data, (ExecuteEvents.EventFunction<IPointerDownHandler>)function);
    }

    /// <summary>
    /// 抬起 不做任何事情 为了能向下传递
    /// </summary>
    /// <param name="data"></param>
    /// <param name="function"></param>
    public static void PassEventPointerUp(PointerEventData data, object function)
    {
        PassEvent(data, (ExecuteEvents.EventFunction<IPointerUpHandler>)function);
    }

    /// <summary>
    /// 点击_抬起 不做任何事情 为了能向下传递
    /// </summary>
    /// <param name="data"></param>
    /// <param name="function"></param>
    public static void PassEventSubmit(PointerEventData data, object function)
    {
        // Sends through ISubmitHandler, so function must be an EventFunction<ISubmitHandler> such
        // as ExecuteEvents.submitHandler.
        PassEvent(data, (ExecuteEvents.EventFunction<ISubmitHandler>)function);
    }

    /// <summary>
    /// 点击 不做任何事情 为了能向下传递
    /// </summary>
    /// <param name="data"></param>
    /// <param name="function"></param>
    public static void PassEventClick(PointerEventData data, object function)
    {
        PassEvent(data, (ExecuteEvents.EventFunction<IPointerClickHandler>)function);
    }


    /// <summary>
    /// 触发式事件穿透
    /// </summary>
    public static void PassEvent<T>(PointerEventData data, ExecuteEvents.EventFunction<T> function) where T : IEventSystemHandler
    {
        // A new list each call; RaycastAll fills it with every UI hit under data.position, ordered
        // topmost first.
        List<RaycastResult> results = new List<RaycastResult>();
        EventSystem.current.RaycastAll(data, results);
        // The object that first received this event, skipped below so the event is not delivered
        // to it twice.
        GameObject current = data.pointerCurrentRaycast.gameObject;
        for (int i = 0; i < results.Count; i++)
        {
            // The first result that differs gets the event; with hits [A, B, C] and current A,
            // only B receives it. An empty list, or one holding only current, sends nothing.
            if (current != results[i].gameObject)
            {
                //新游戏物体调用所有Pointer相关//注释：目前只对"被执行物体 及其 非射线的父物体"做测试，有需求可以在进行自己对应的操作
                ExecuteEvents.Execute(results[i].gameObject, data, function);
                return;
            }
        }
    }

    #region 重写ETEventtrigger接口

    //拖拽开始
    public override void OnBeginDrag(PointerEventData data)
    {
        // Null until AddDragBeginListener has run, so the drag is ignored on objects that never
        // registered one.
        if (this.dragBeginEvent == null)
            return;

        this.dragBeginEvent?.Invoke(data);
    }

    //拖拽
    public override void OnDrag(PointerEventData data)
    {
        if (this.dragEvent == null)
            return;

        this.dragEvent?.Invoke(data);
    }

    //拖拽结束
    public override void OnEndDrag(PointerEventData data)
    {
        if (this.dragEndEvent == null)
            return;

        this.dragEndEvent?.Invoke(data);
    }

    //点击
    public override void OnPointerClick(PointerEventData data)
    {
        if (this.clickEvent == null)
            return;

        this.clickEvent?.Invoke(data);
    }

    //按下
    public override void OnPointerDown(PointerEventData data)
    {
        // Click-begin fires before the pointer-down check, so it runs even when no pointer-down
        // listener exists.
        this.clickBeginEvent?.Invoke(data);
        if (this.pointerDownEvent == null)
            return;

        this.pointerDownEvent?.Invoke(data);
    }

    //进入
    public override void OnPointerEnter(PointerEventData data)
    {
        if (this.pointerEnterEvent == null)
            return;

        this.pointerEnterEvent?.Invoke(data);
    }

    //抬起
    public override void OnPointerUp(PointerEventData data)
    {
        // As in OnPointerDown, click-end fires first and regardless of whether pointerUpEvent
        // exists.
        this.clickEndEvent?.Invoke(data);
        if (this.pointerUpEvent == null)
            return;

        this.pointerUpEvent?.Invoke(data);
    }

    //退出
    public override void OnPointerExit(PointerEventData data)
    {
        if (this.pointerExitEvent == null)
            return;

        this.pointerExitEvent?.Invoke(data);
    }

    #endregion 重写EvetTrigger接口

    #region 添加事件监听

    //添加拖拽开始
    public void AddDragBeginListener(UnityAction<PointerEventData> action)
    {
        // Created on first use; later calls reuse the same TouchEvent object.
        if (this.dragBeginEvent == null)
            this.dragBeginEvent = new TouchEvent();
        // Clearing before adding makes each call replace the previous action: calling it with f
        // then g leaves only g.
        this.dragBeginEvent.RemoveAllListeners();
        this.dragBeginEvent.AddListener(action);
    }

    //添加拖拽结束
    public void AddDragEndListener(UnityAction<PointerEventData> action)
    {
        if (this.dragEndEvent == null)
            this.dragEndEvent = new TouchEvent();
        this.dragEndEvent.RemoveAllListeners();
        this.dragEndEvent.AddListener(action);
    }

    //添加拖拽
    public void AddDragListener(UnityAction<PointerEventData> action)
    {
        if (this.dragEvent == null)
            this.dragEvent = new TouchEvent();
        this.dragEvent.RemoveAllListeners();
        this.dragEvent.AddListener(action);
    }

    //添加点击开始
    public void AddClickBeginListener(UnityAction<PointerEventData> action)
    {
        if (this.clickBeginEvent == null)
            this.clickBeginEvent = new TouchEvent();
        this.clickBeginEvent.RemoveAllListeners();
        this.clickBeginEvent.AddListener(action);
    }

    //添加点击结束
    public void AddClickEndListener(UnityAction<PointerEventData> action)
    {
        if (this.clickEndEvent == null)
            this.clickEndEvent = new TouchEvent();
        this.clickEndEvent.RemoveAllListeners();
        this.clickEndEvent.AddListener(action);
    }

    //添加点击
    public void AddClickListener(UnityAction<PointerEventData> action)
    {
        // Same replace rule: a second AddClickListener call drops the first click action.
        if (this.clickEvent == null)
            this.clickEvent = new TouchEvent();
        this.clickEvent.RemoveAllListeners();
        this.clickEvent.AddListener(action);
    }

    //添加鼠标进入
    public void AddPointerEnterListener(UnityAction<PointerEventData> action)
    {
        if (this.pointerEnterEvent == null)
            this.pointerEnterEvent = new TouchEvent();
        this.pointerEnterEvent.RemoveAllListeners();
        this.pointerEnterEvent.AddListener(action);
    }

    //添加鼠标抬起
    public void AddPointerUpListener(UnityAction<PointerEventData> action)
    {
        if (this.pointerUpEvent == null)
            this.pointerUpEvent = new TouchEvent();
        this.pointerUpEvent.RemoveAllListeners();
        this.pointerUpEvent.AddListener(action);
    }

    //添加鼠标按下
    public void AddPointerDownListener(UnityAction<PointerEventData> action)
    {
        if (this.pointerDownEvent == null)
            this.pointerDownEvent = new TouchEvent();
        this.pointerDownEvent.RemoveAllListeners();
        this.pointerDownEvent.AddListener(action);
    }

    //添加鼠标退出
    public void AddPointerExitListener(UnityAction<PointerEventData> action)
    {
        if (this.pointerExitEvent == null)
            this.pointerExitEvent = new TouchEvent();
        this.pointerExitEvent.RemoveAllListeners();
        this.pointerExitEvent.AddListener(action);
    }
    #endregion 添加事件监听

    //移除物体的所有事件
    public void RemoveAllListeners()
    {
       
        // Clears every created event but keeps the objects, so the overrides still invoke them,
        // now with no listeners, and later Add calls reuse them; events never created stay null.
        if(this.pointerExitEvent!=null)
            this.pointerExitEvent.RemoveAllListeners();
        if (this.pointerDownEvent != null)
            this.pointerDownEvent.RemoveAllListeners();
        if (this.pointerEnterEvent != null)
            this.pointerEnterEvent.RemoveAllListeners();
        if (this.pointerUpEvent != null)
            this.pointerUpEvent.RemoveAllListeners();

        if (this.dragEvent != null)
            this.dragEvent.RemoveAllListeners();
        if (this.dragEndEvent != null)
            this.dragEndEvent.RemoveAllListeners();
        if (this.dragBeginEvent != null)
            this.dragBeginEvent.RemoveAllListeners();

        if (this.clickEvent != null)
            this.clickEvent.RemoveAllListeners();
        if (this.clickEndEvent != null)
            this.clickEndEvent.RemoveAllListeners();
        if (this.clickBeginEvent != null)
            this.clickBeginEvent.RemoveAllListeners();

    }
}
