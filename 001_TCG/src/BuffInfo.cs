using System.Collections;

/// <summary>
/// One buff (a row of the buff table) with its effects, first effect first: the row's effect and
/// its parameters.
/// </summary>
public class BuffInfo
{
    public int nID;
    public ArrayList arrListBuffEffect = new ArrayList();     // BuffEffectStruct

    public void Parse(tcgData.BuffConfig sData)
    {
        nID = sData.ID;
        if (sData.BuffEffect == 0)
            return;
        BuffEffectStruct effect = new BuffEffectStruct();
        effect.nBuffEffectID = sData.BuffEffect;
        foreach (string param in (sData.BuffParam ?? string.Empty).Split(new char[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries))
            effect.arrListBuffParam.Add(int.Parse(param));
        arrListBuffEffect.Add(effect);
    }
}
