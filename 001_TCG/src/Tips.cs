/*
 * Init finds the scene object named TipsLab and sets its label to frontLab, Num and behindLab
 * joined.
 */
using UnityEngine;

public class Tips : MonoBehaviour
{
    private UILabel tipsLab;
    private void Start()
    {

    }
    public void Init(int Num, string frontLab, string behindLab)
    {
        tipsLab = GameObject.Find("TipsLab").GetComponent<UILabel>();
        tipsLab.text = frontLab + Num.ToString() + behindLab;
    }

}
