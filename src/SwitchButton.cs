/*
 * A toggle button that owns a bool state. OnClick flips the state, then calls the synchronous
 * callback, then the On or Off hook, then the async callback. The async callback receives OnAsync
 * and OffAsync to call as it chooses. Each setter replaces any earlier callback.
 */
using UnityEngine; 
using System;

public class SwitchButton : MonoBehaviour
{
    [SerializeField]
    protected bool status;

    protected bool Status
    {
        get
        {
            return status;
        }
    }

    Action<bool> onClickEvent;

    Action<bool, Action, Action> onClickEventAsync;

    public void SetOnClickEvent(Action<bool> @event)
    {
        onClickEvent = @event;
    }

    public void SetOnClickEventAsync(Action<bool, Action, Action> @event)
    {
        onClickEventAsync = @event;
    }

    /// <summary>
    /// The synchronous callback sees the new state before On or Off runs. Subclasses overriding
    /// this method must keep that order.
    /// </summary>
    protected virtual void OnClick()
    {
        status = !status;

        if (this.onClickEvent != null)
        {
            this.onClickEvent(status);
        }

        if (status)
        {
            On();
        }
        else
        {
            Off();
        }

        if (this.onClickEventAsync != null)
        {
            this.onClickEventAsync(status, OnAsync, OffAsync);
        }
    }

    protected virtual void On()
    {
    }

    protected virtual void Off()
    {
    }

    protected virtual void OnAsync()
    {
    }

    protected virtual void OffAsync()
    {
    }
}
