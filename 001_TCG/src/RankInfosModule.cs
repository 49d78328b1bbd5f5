using System.Collections.Generic;
using TCG;

/// <summary>
/// The rank lists: the rows of every list received (RankInfosHandler, each row naming its type),
/// the list types known with their titles, the type last asked for (TypeID) and the tab shown
/// (MuteTypeID).
/// </summary>
public class RankInfosModule : DataContainer
{
    public NumDataHandler<int> TypeID;
    public ListDataHandler<KeyValuePair<int, string>> RankTypesIdName;
    public ListDataHandler<RankInfoModule> RankInfosHandler;

    public int MuteTypeID { get; set; }

    public RankInfosModule()
    {
        RankTypesIdName.Value = new List<KeyValuePair<int, string>>();
        RankInfosHandler.Value = new List<RankInfoModule>();
    }

    /// <summary>
    /// The server's answer replaces the rows of its type.
    /// </summary>
    public void SetRankInfo(tcgNetwork.S2C_RankInfo info)
    {
        List<RankInfoModule> rows = info.ranks.ConvertAll(r =>
        {
            RankInfoModule row = new RankInfoModule();
            row.Rank.Value = r.rank;
            row.PlayerId.Value = r.playerId;
            row.Name.Value = r.name;
            row.Num.Value = r.num;
            row.StairScore.Value = r.stairScore;
            row.RankStar.Value = r.star;
            return row;
        });
        SetRankInfo(info.typeId, string.Empty, rows);
    }

    /// <summary>
    /// Replaces the rows of one type, and adds the type to the known ones the first time.
    /// </summary>
    public void SetRankInfo(int nTypeID, string strTypeName, List<RankInfoModule> rows)
    {
        List<KeyValuePair<int, string>> types = new List<KeyValuePair<int, string>>(RankTypesIdName.Value);
        if (!types.Exists(t => t.Key == nTypeID))
        {
            types.Add(new KeyValuePair<int, string>(nTypeID, strTypeName));
        }

        List<RankInfoModule> all = new List<RankInfoModule>(RankInfosHandler.Value);
        all.RemoveAll(r => r.TypeId.Value == nTypeID);
        foreach (RankInfoModule row in rows)
        {
            row.TypeId.Value = nTypeID;
            all.Add(row);
        }
        all.Sort((a, b) => a.TypeId.Value != b.TypeId.Value ? a.TypeId.Value.CompareTo(b.TypeId.Value) : a.Rank.Value.CompareTo(b.Rank.Value));

        RankTypesIdName.Value = types;
        RankInfosHandler.Value = all;
    }
}
