using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Passes a named notification from its sender to each component that observes that name, as a
/// call of the observer's method of the same name.
/// </summary>
public class NotificationCenter
{
    static NotificationCenter defaultCenter;
    Dictionary<string, List<Component>> observers = new Dictionary<string, List<Component>>();

    public static NotificationCenter DefaultCenter()
    {
        if (defaultCenter == null)
            defaultCenter = new NotificationCenter();
        return defaultCenter;
    }

    public void AddObserver(Component observer, string name)
    {
        if (!observers.ContainsKey(name))
            observers[name] = new List<Component>();
        observers[name].Add(observer);
    }

    public void PostNotification(Component aSender, string aName)
    {
        if (!observers.ContainsKey(aName))
            return;
        Notification notification = new Notification(aSender, aName);
        foreach (Component observer in observers[aName])
            observer.SendMessage(aName, notification);
    }
}
