using System.Collections.Generic;

/// <summary>
/// One hero the arena offers: the hero, the name of its deck (language key, resolved on read) and
/// its equipment, in slot order with empty slots (0) left out.
/// </summary>
public class ArenaHeroInfo
{
    public int nID;
    public int nHeroID;
    private string _strHeroName;
    public string strHeroName { get { return MultiLanguageMgr.Instance.GetStr(_strHeroName); } }
    public List<int> listEquip = new List<int>();

    public void Parse(tcgData.ArenaHeroConfig sData)
    {
        nID = sData.ID;
        nHeroID = sData.HeroID;
        _strHeroName = sData.Name;
        listEquip.Clear();
        foreach (int equip in new int[] { sData.Equip1, sData.Equip2, sData.Equip3, sData.Equip4 })
        {
            if (equip != 0)
            {
                listEquip.Add(equip);
            }
        }
    }
}
