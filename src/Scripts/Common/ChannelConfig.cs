using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class Define1
{
    public string name;
    public string describe;
    public string define;
}

[Serializable]
public class ChannelConfig
{
    public List<Channel1> ChannelList = new List<Channel1>();
    public int currentChooseIndex = 0;

    public ChannelConfig(ChannelConfig allChanel)
    {
        ChannelList = new List<Channel1>(allChanel.ChannelList);
        currentChooseIndex = allChanel.currentChooseIndex;
    }
}

[Serializable]
public class Channel1
{
    public string channelName;
    public List<Define1> lisDefaultDefine = new List<Define1>();
    public List<Define1> lisCurrentDefine = new List<Define1>();

    public bool Contains(List<Define1> lis, Define1 define)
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

    public void RemoveDefine(List<Define1> lis, Define1 define)
    {
        for (int i = 0; i < lis.Count; i++)
        {
            if (lis[i].name == define.name)
            {
                lis.Remove(lis[i]);
                return;
            }
        }
    }
}
