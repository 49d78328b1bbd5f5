/*
 * Holds one mail-reward config row. Parse stores the raw head and message keys, and HEAD and
 * MESSAGE localize them through MultiLanguageMgr on every read.
 */
using tcgData;

public class MailRewardInfo
{
    public int ID { get; set; }
    private string _HEAD;
    public string HEAD
    {
        get
        {
            return MultiLanguageMgr.Instance.GetStr( _HEAD );
        }
    }
    private string _MESSAGE;
    public string MESSAGE
    {
        get
        {
            return MultiLanguageMgr.Instance.GetStr( _MESSAGE );
        }
    }

    public void Parse( tcgData.MailRewardConfig info )
    {
        _HEAD = info.HEAD;
        ID = info.ID;
        _MESSAGE = info.MESSAGE;
    }
}
