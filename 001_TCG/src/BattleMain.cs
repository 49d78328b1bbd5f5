/// <summary>
/// The battle scene's board under the name the battle code uses (BattleMain.Instance,
/// BattleMain.m_bIsHaveTeach). A live battle plays its server events the same way a record does,
/// so it is BattleRecord: the same instance, monster manager and teaching flag.
/// </summary>
public class BattleMain : BattleRecord
{
}
