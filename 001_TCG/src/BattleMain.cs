/// <summary>
/// The battle scene's board under the name the battle code uses (BattleMain.Instance,
/// BattleMain.m_bIsHaveTeach). A live battle plays its server events the same way a record does,
/// so it is BattleRecord: the same instance, monster manager and teaching flag. S2C_BATTLE_START
/// came before the scene loaded, so the set-up runs at Start; the game stays in its battle state
/// and the packets come from the battle socket, not the record queue.
/// </summary>
public class BattleMain : BattleRecord
{
    void Start()
    {
        Globals.Instance.SetGameRate(GameDefine.GameRate.Default);
        RecordStart(null);
    }

    void Update()
    {
    }
}
