using System.Collections;

/// <summary>
/// One buff (a row of the buff table) with its effects, first effect first. The table now carries
/// only the ID, so the effect list stays empty and the battle treats the buff as EFFECT_NONE.
/// </summary>
public class BuffInfo
{
    public int nID;
    public ArrayList arrListBuffEffect = new ArrayList();     // BuffEffectStruct

    public void Parse(tcgData.BuffConfig sData)
    {
        nID = sData.ID;
    }
}
