/// <summary>
/// Look of an arena win count: the textures of its badge and the effect played for it.
/// </summary>
public class ArenaLevelInfo
{
    public int nID;             // 胜场
    public string strMainTex;
    public string strFlowerTex;
    public string strHuanTex;
    public int effectID;

    public void Parse(tcgData.LevelTexture sData)
    {
        nID = sData.ID;
        strMainTex = sData.MainName;
        strFlowerTex = sData.FlowerName;
        strHuanTex = sData.HuanName;
        effectID = sData.EffectID;
    }
}
