/*
 * Sample row holder: the constructor sets zero and empty defaults, and Parse overwrites all three
 * fields from a tcgData.Sample row.
 */
using UnityEngine;

public class SampleDataInfo
{
    //  ------------------------   代码变量   -------------------------
    public int nId;                                 //  编号
    public string strName;                          //  名字
    public int nParam1;                             //  某个参数

    //  ------------------------   类方法   ---------------------------

    public SampleDataInfo()
    {
        nId = 0;
        strName = string.Empty;
        nParam1 = 0;
    }

    public void Parse(tcgData.Sample staticData)
    {
        nId = staticData.id;
        strName = staticData.name;
        nParam1 = staticData.param1;
    }
}
