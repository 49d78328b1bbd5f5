/*
 * Holds the login screen's server data: each ServerInfoData entry carries a server's name,
 * address, id, weight and player count, and LoginServerData keeps a list of these entries plus the
 * current and last selected indexes and a state string. Fields marked InjectData are handlers
 * whose Value holds the actual data. A selection is stored as an index into serverList, and
 * IndexOf finds that index by comparing entries through ServerInfoData.Equals. The display name
 * and state text get a colour prefix chosen by the entry's weight.
 */
using System;
using System.Linq;
using TCG;
using UnityEngine;

using LitJson;

public class ServerInfoData : DataContainer
{
    /// <summary>
    /// Shared fallback that CurrServerInfo and LastServerInfo return when no index points into the
    /// list, so callers get an object instead of null.
    /// </summary>
    public static readonly ServerInfoData EMPTY = new ServerInfoData();

    [InjectData]
    public StrDataHandler name;
    [InjectData]
    public StrDataHandler host;
    [InjectData]
    public NumDataHandler<int> port;
    [InjectData]
    public NumDataHandler<int> id;
    [InjectData]
    public NumDataHandler<int> weight;
    [InjectData]
    public NumDataHandler<int> playerNum;

    /// <summary>
    /// Two entries match when host and port are equal, whatever their name or id; otherwise the
    /// base comparison decides.
    /// </summary>
    public override bool Equals(object obj)
    {
        var Other = obj as ServerInfoData;
        if (Other == null)
        {
            return false;
        }
        if (Other.host.Value == host.Value && Other.port.Value == port.Value)
        {
            return true;
        }
        return base.Equals(obj);
    }

    public override int GetHashCode()
    {
        return base.GetHashCode();
    }
};

public class LoginServerData : DataContainer
{
    [InjectData]
    public ListDataHandler<ServerInfoData> serverList;

    [InjectData]
    public NumDataHandler<int> curServerIdx;
    [InjectData]
    public NumDataHandler<int> lastServerIdx;

    [InjectData]
    public StrDataHandler state;

    public void SelectServer(ServerInfoData serverData)
    {
        // Stores the position of the first entry equal to serverData; an entry that is not in the
        // list gives -1, which the other members treat as no selection.
        curServerIdx.Value = serverList.Value.IndexOf(serverData);
    }

    public bool IsCurrent(ServerInfoData serverData)
    {
        // The -1 test comes first so that an unselected state never reports a match, even when
        // IndexOf also returns -1 for a missing entry.
        return curServerIdx.Value != -1 && serverList.Value.IndexOf(serverData) == curServerIdx.Value;
    }

    public ServerInfoData CurrServerInfo
    {
        get
        {
            // Falls back in order: the selected entry if its index is in range, else the first
            // entry, else EMPTY. For example, curServerIdx 5 with three servers returns entry 0.
            if (curServerIdx.Value != -1 && curServerIdx.Value < serverList.Value.Count)
            {
                return serverList.Value[curServerIdx.Value];
            }
            else if (serverList.Value.Count > 0)
            {
                return serverList.Value[0];
            }
            else
            {
                return ServerInfoData.EMPTY;
            }
        }
    }

    public ServerInfoData LastServerInfo
    {
        get
        {
            // Unlike CurrServerInfo there is no fallback to the first entry: a -1 or out-of-range
            // index gives EMPTY.
            if (lastServerIdx.Value != -1 && lastServerIdx.Value < serverList.Value.Count)
            {
                return serverList.Value[lastServerIdx.Value];
            }
            else
            {
                return ServerInfoData.EMPTY;
            }
        }
    }

    public string GetServerName(ServerInfoData serverData)
    {
        var name = serverData.name.Value;
        // Only weights 1 through 4 get a colour prefix, and any other weight returns the plain
        // name. The colour table is indexed directly by weight, so weight 3 picks COLOR_DEEPRED.
        if (serverData.weight.Value >= 1 && serverData.weight.Value <= 4)
        {
            var colors = new GameDefine.COLOR_TYPE[] {
                GameDefine.COLOR_TYPE.COLOR_WHITE,
                GameDefine.COLOR_TYPE.COLOR_DEEPGREEN,
                GameDefine.COLOR_TYPE.COLOR_DEEPGREEN,
                GameDefine.COLOR_TYPE.COLOR_DEEPRED,
                GameDefine.COLOR_TYPE.COLOR_GRAY
            };
            string color = GameDefine.GetColorStr(colors[serverData.weight.Value]);
            name = color + serverData.name.Value;
        }
        return name;
    }

    public string GetServerState(ServerInfoData serverData)
    {
        var state = string.Empty;
        // Uses the same weight range and colour table as GetServerName. The weight also picks the
        // message code at the same index in stateCodes, and MessageManager supplies that message's
        // text. Outside 1 to 4 the result stays empty.
        if (serverData.weight.Value >= 1 && serverData.weight.Value <= 4)
        {
            var colors = new GameDefine.COLOR_TYPE[] {
                GameDefine.COLOR_TYPE.COLOR_WHITE,
                GameDefine.COLOR_TYPE.COLOR_DEEPGREEN,
                GameDefine.COLOR_TYPE.COLOR_DEEPGREEN,
                GameDefine.COLOR_TYPE.COLOR_DEEPRED,
                GameDefine.COLOR_TYPE.COLOR_GRAY
            };
            string color = GameDefine.GetColorStr(colors[serverData.weight.Value]);
            var stateCodes = new int[] { 0, 2000, 2001, 2002, 2003 };
            state = color + MessageManager.Instance.GetMessageInfo(stateCodes[serverData.weight.Value]);
        }
        return state;
    }
}

/// <summary>
/// One entry of the old server list: its name and address (the port as written in the list).
/// </summary>
public class ServerData
{
    public string m_strServerName;
    public string m_strIP;
    public string m_strPort;
}
