/// <summary>
/// The skill effects of one effect ID: the trigger and direct end marks, the first to third
/// effects (each with a low-quality variant and an end mark), and the effects on the giver and
/// the receiver (normal, low-quality, on death).
/// </summary>
public class EffectSEInfo
{
    public int nID;
    public string strTrigEnd;
    public string strDirectEnd;
    public int nFirstSE;
    public int nFirstSELow;
    public string strFirstSEEnd;
    public int nSecondSE;
    public int nSecondSELow;
    public string strSecondSEEnd;
    public int nThirdSE;
    public int nThirdSELow;
    public string strThirdSEEnd;
    public int nBenefactor;
    public int nBenefactorLow;
    public int nBenefactorDie;
    public int nBeneficiary;
    public int nBeneficiaryLow;
    public int nBeneficiaryDie;

    public void Parse(tcgData.EffectSE_Config sData)
    {
        nID = sData.ID;
        strTrigEnd = sData.Trig_END;
        strDirectEnd = sData.Direct_END;
        nFirstSE = sData.FirstSE_ID;
        nFirstSELow = sData.FirstSE_Low_ID;
        strFirstSEEnd = sData.FirstSE_END;
        nSecondSE = sData.SecondSE_ID;
        nSecondSELow = sData.SecondSE_Low_ID;
        strSecondSEEnd = sData.SecondSE_END;
        nThirdSE = sData.ThirdSE_ID;
        nThirdSELow = sData.ThirdSE_Low_ID;
        strThirdSEEnd = sData.ThirdSE_END;
        nBenefactor = sData.Benefactor_ID;
        nBenefactorLow = sData.Benefactor_Low_ID;
        nBenefactorDie = sData.Benefactor_Die_ID;
        nBeneficiary = sData.Beneficiary_ID;
        nBeneficiaryLow = sData.Beneficiary_Low_ID;
        nBeneficiaryDie = sData.Beneficiary_Die_ID;
    }
}
