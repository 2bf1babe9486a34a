/*
 * Models the channel settings read from JSON: a list of channels, each with default and current
 * lists of named defines, plus the index of the channel in use. Channels compare defines by name
 * only.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class Define
{
    public string name;
    public string describe;
    public string define;
}

[Serializable]
public class ChannelConfig
{
    public List<Channel> ChannelList = new List<Channel>();
    public int currentChooseIndex = 0;

    public ChannelConfig(ChannelConfig allChanel)
    {
        // The new list holds the same Channel objects, so edits to a channel show up in both
        // copies.
        ChannelList = new List<Channel>(allChanel.ChannelList);
        currentChooseIndex = allChanel.currentChooseIndex;
    }
}

[Serializable]
public class Channel
{
    public string channelName;
    public List<Define> lisDefaultDefine = new List<Define>();
    public List<Define> lisCurrentDefine = new List<Define>();

    public bool Contains(List<Define> lis, Define define)
    {
        bool IsContains = false;
        for (int i = 0; i < lis.Count; i++)
        {
            if (lis[i].name.Equals(define.name))
            {
                IsContains = true;
                break;
            }
        }

        return IsContains;
    }

    public void RemoveDefine(List<Define> lis, Define define)
    {
        for (int i = 0; i < lis.Count; i++)
        {
            // Removes only the first define with a matching name, then stops.
            if (lis[i].name == define.name)
            {
                lis.Remove(lis[i]);
                return;
            }
        }
    }
}
