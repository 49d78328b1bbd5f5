/*
 * Fills one reward slot: SetData builds reward data from an item ID and shows an optional prefix,
 * then "x" and the count.
 */
using UnityEngine;

public class BattleRewardItem : MonoBehaviour {

    public TemplateRewardItem m_RewardItem;
    public UILabel m_DesLabel;

	void Start () {
	
	}

    void Awake()
    {
        
    }
	
	void Update () {
	
	}

    public void SetData(int itemID, int itemNum,string otherowrd = "")
    {
        RewardItemData itemData = new RewardItemData(itemID);
        m_RewardItem.SetRewardAtt(itemData, false, 0, false, string.Empty, true);

        // For example, itemNum 3 with no prefix shows "x3".
        m_DesLabel.text = otherowrd + "x" + itemNum;

    }
}
