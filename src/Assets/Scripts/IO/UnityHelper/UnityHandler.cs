/*
 * Takes string payloads through its public methods, converts some of them to a Message value, a
 * long or an int, and passes the result to the listeners of the matching event. When an event has
 * no subscribers, its payload is never parsed.
 */
using Dev;
using System;
using UnityEngine;

public class UnityHandler : SingletonObject<UnityHandler>
{

    public delegate void OnHandle(Message message);
    public delegate void OnPurchaseSuccess(int id);
    public delegate void OnGetServerTime(long time);
    public delegate void OnClaim(string data);

    public event OnHandle onHandle;
    public event OnPurchaseSuccess onPurchaseSuccess;
    public event OnGetServerTime onGetServerTime;
    public event OnClaim onClaim;

    public bool IsDontDestroy = false;
    public bool IsDestroyGameObject = false;

    void Start()
    {
        // Keeps this object across scene loads, so its event subscriptions survive.
        DontDestroyOnLoad(gameObject);
    }

    public void Handle(string message)
    {
        if (onHandle != null)
        {
            onHandle(GetMessage(message));
        }
    }

    public void GetServerTime(string time)
    {
        if (onGetServerTime != null)
        {
            onGetServerTime(long.Parse(time));
        }
    }

    public void Claim(string data)
    {
        if (onClaim != null)
        {
            onClaim(data);
        }
    }

    public static Message GetMessage(string message)
    {
        // The match is case-sensitive, and a name that is not a Message member throws.
        return (Message)Enum.Parse(typeof(Message), message);
    }

    public void PurchaseSuccess(string id)
    {
        if (onPurchaseSuccess != null)
        {
            Log.D("UnityHandler PurchaseSuccess.........................................:" + id);
            onPurchaseSuccess(int.Parse(id));
        }
    }
    public void Clear()
    {
        // Only purchase listeners are detached; the other events keep theirs.
        onPurchaseSuccess = null;
    }
}
