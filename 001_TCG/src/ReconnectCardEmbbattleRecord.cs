/// <summary>
/// A placement this round already holds when the client reconnects: the server's layout entry
/// and the hand card it played, so the board can show it without playing it twice.
/// </summary>
public class ReconnectCardEmbbattleRecord
{
    public tcgNetwork.LayoutCard layoutCard;
    public CardDataVo cardDataVo;
}
