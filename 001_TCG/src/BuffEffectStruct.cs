using System.Collections;

/// <summary>
/// One effect of a buff: the effect ID (a GameDefine.BATTLE_EFFECT_TYPE value) and its int
/// parameters in table order.
/// </summary>
public class BuffEffectStruct
{
    public int nBuffEffectID;
    public ArrayList arrListBuffParam = new ArrayList();
}
