/// <summary>
/// Shows the outcome of a guild chat challenge once at start, with no data bindings, so it reflects
/// interactiveData as it is when the entry starts. isDraw holds when winner matches neither uid nor
/// oppUid. In that case the win and lose icons hide, the draw icon shows, and the names fall back
/// to username as winner and oppUsername as loser. Otherwise the side whose uid equals winner takes
/// the winner slot. For example, with uid 5 and oppUid 9, winner 9 makes oppUsername the winner and
/// username the loser, winner 5 gives the reverse, and winner 0 counts as a draw.
/// </summary>
public class TemplateGuildChatVSResultItem : TemplateBase
{
    public const string RES_PATH = "Prefab/UI/TemplateUI/GuildUI/TemplateGuildChatVSResultItem";

    [TCG.InjectData]
    private TCG.GuildInteractiveData interactiveData;
    
    public TemplateGuildChatVSResultItem() : base(UIDefine.UI_DEPTH.TEMPLATE) {}

    protected override void OnSafeStart()
    {
        UILabel _drawText = MGUtility.GetCompt<UILabel>(this.gameObject, "DrawIcon/Label");
        _drawText.text = MessageManager.Instance.GetMessageInfo(7500);

        MGUtility.GetObj(this.gameObject, "WinIcon").SetActive(!isDraw);
        MGUtility.GetObj(this.gameObject, "LoseIcon").SetActive(!isDraw);
        MGUtility.GetObj(this.gameObject, "DrawIcon").SetActive(isDraw);

        MGUtility.GetCompt<UILabel>(this.gameObject, "WinnerNameText").text = winnerName;
        MGUtility.GetCompt<UILabel>(this.gameObject, "LoserNameText").text = loserName;
    }

    private string winnerName
    {
        get
        {
            if (isDraw)
            {
                return interactiveData.username.Value;
            }
            else
            {
                if (interactiveData.winner.Value == interactiveData.oppUid.Value)
                {
                    return interactiveData.oppUsername.Value;
                }
                else
                {
                    return interactiveData.username.Value;
                }
                
            }
        }
    }

    private string loserName
    {
        get
        {
            if (isDraw)
            {
                return interactiveData.oppUsername.Value;
            }
            else
            {
                if (interactiveData.winner.Value == interactiveData.oppUid.Value)
                {
                    return interactiveData.username.Value;
                }
                else
                {
                    return interactiveData.oppUsername.Value;
                }
            }
        }
    }

    private bool isDraw
    {
        get
        {
            return (interactiveData.winner.Value != interactiveData.uid.Value &&
                    interactiveData.winner.Value != interactiveData.oppUid.Value);
        }
    }
}
