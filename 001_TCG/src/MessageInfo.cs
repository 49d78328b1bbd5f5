/*
 * Copies one message config row into fields: its ID, colour, and the English, Simplified Chinese,
 * French and German texts.
 */
using tcgData;

public class MessageInfo
{
    public int m_nID = 0;
    public string m_strColor;
    public string m_strEn;
    public string m_strZH;
    public string m_strFR;
    public string m_strDE;

    public void Parse( tcgData.MessageConfig sData )
    {
        m_nID = sData.ID;
        m_strEn = sData.EN;
        m_strZH = sData.ZH_CN;
        m_strFR = sData.FR;
        m_strDE = sData.DE;
        m_strColor = sData.Color;
    }
}
