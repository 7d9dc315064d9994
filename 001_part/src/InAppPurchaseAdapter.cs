/*
 * Base for platform purchase components. Subclasses must implement Purchase and Close and may
 * override Restore and CheckSupported. They report results through the protected Notify methods,
 * each of which raises the matching public event.
 */
using System;
using UnityEngine;

#region IAPAdapter

public abstract class InAppPurchaseAdapter : MonoBehaviour
{
#region Event

    public event Action<string> onSuccess;
    public event Action<string> onCanceled;
    public event Action<string> onFailed;
    public event Action<bool> onSupported;

#endregion

#region Public

    public abstract void Purchase(string productId);

    public virtual void Restore()
    {
    }

    /// <summary>
    /// Without an override, neither Restore nor CheckSupported raises an event, so a caller waiting
    /// for onSupported gets no reply.
    /// </summary>
    public virtual void CheckSupported()
    {
    }

    public abstract void Close();

#endregion

#region Protected

    /// <summary>
    /// When nobody has subscribed to the event, each Notify method returns without doing anything.
    /// </summary>
    protected void NotifyOnCanceled(string param)
    {
        if (this.onCanceled != null)
        {
            this.onCanceled (param);
        }
    }

    protected void NotifyOnSuccess(string param)
    {
        if (this.onSuccess != null)
        {
            this.onSuccess (param);
        }
    }

    protected void NotifyOnFailed(string param)
    {
        if (this.onFailed != null)
        {
            this.onFailed(param);
        }
    }

    protected void NotifyOnSupported(bool supported)
    {
        if (this.onSupported != null)
        {
            this.onSupported(supported);
        }
    }

#endregion
}
#endregion
