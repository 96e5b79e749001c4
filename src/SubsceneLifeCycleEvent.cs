/*
 * A global game event telling listeners that a set of named subscenes reached a lifecycle stage;
 * SubsceneManager raises it after showing or fading panels.
 */
using System;
using UnityEngine;

public class SubsceneLifeCycleEvent : GlobalGameEvent
{
    private SubsceneLifeCycleEventType type;
    private String[] subsceneNames;

    public SubsceneLifeCycleEvent(String[] subscenes, SubsceneLifeCycleEventType type)
    {
        this.subsceneNames = subscenes;
        this.type = type;
    }

    public SubsceneLifeCycleEventType GetEventType()
    {
        return type;
    }

    public String[] GetSubsceneNames()
    {
        return subsceneNames;
    }

    public bool ContainsSubscene(String subsceneName)
    {
        // A linear scan using exact string equality; the array is the same reference the
        // constructor was given.
        for (int i = 0; i < subsceneNames.Length; i++)
        {
            if (subsceneNames[i] == subsceneName)
            {
                return true;
            }
        }
        return false;
    }
}
