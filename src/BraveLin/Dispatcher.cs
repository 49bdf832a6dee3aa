/*
 * Routes events by EventID. Listeners register callbacks that take a sender Component and an
 * untyped payload, and PostEvent runs every callback for that ID in registration order. The
 * extension methods let any Component reach the Dispatcher singleton, which is created on first
 * access. Posting or removing for an ID that was never registered throws, so a listener must
 * register first.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace BraveLin
{
    public class Dispatcher : Singleton<Dispatcher>
    {  
        Dictionary<EventID, List<Action<Component, object>>> actionsDic = new Dictionary<EventID, List<Action<Component, object>>>();
        
        public void RegisterListener(EventID eventID, Action<Component,object> action)
        {
            if (!actionsDic.ContainsKey(eventID))
            {
                List<Action<Component, object>> listActions = new List<Action<Component, object>>();
                listActions.Add(action);
                actionsDic.Add(eventID, listActions);
            }
            else
            {
                // Duplicates are kept, so the same delegate added twice runs twice per post.
                actionsDic[eventID].Add(action);
            }
        }

        public void RemoveListener(EventID eventID, Action<Component, object> action)
        {
            if (!actionsDic.ContainsKey(eventID))
            {
                throw new Exception("This " + eventID+"not have a call back funtion!");
            }
            else
            {
                // Removes only the first matching delegate and ignores one that is absent. The ID
                // stays registered even when its list becomes empty.
                actionsDic[eventID].Remove(action);
            }
        }

        public void PostEvent(Component c, EventID eventID, object data)
        {
            if (!actionsDic.ContainsKey(eventID))
            {
                throw new Exception("This " + eventID + "not register");
            }
            else
            {
                // Callbacks must not add or remove listeners for this ID while it posts, since the
                // list would then change during enumeration.
                foreach(var action in actionsDic[eventID])
                {
                    action(c, data);
                }
            }
        }
    }

    public static class DispatcherExtension
    {
        public static void RegisterListener(this Component c, EventID eventID, Action<Component, object> action)
        {
            Dispatcher.Instance.RegisterListener(eventID, action);
        }

        public static void PostEvent(this Component c, EventID eventID, object data)
        {
            Dispatcher.Instance.PostEvent(c, eventID, data);
        }

        public static void RemoveListener(this Component c, EventID eventID, Action<Component,object> action)
        {
            Dispatcher.Instance.RemoveListener(eventID, action);
        }
    }
}
