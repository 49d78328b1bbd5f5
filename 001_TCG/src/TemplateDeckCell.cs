/*
 * Shows one entry of the recommended-deck list and handles taps on it. The icon comes from the
 * hero table when deckId is 0, otherwise from the deck icon name. The delete button appears only
 * for entries whose type is not 0; it asks the server to delete the entry and removes it from the
 * module on success. Tapping the cell clears the global deck data and opens the deck editor. A
 * type 0 entry then fills the editor from the static deck table, using owned card counts and
 * choosing equipment, while any other entry is requested from the server by index. Either way the
 * close-recommendation event is raised.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;


using TCG;
using tcgData;

public class TemplateDeckCell : TemplateBase
{
////----------------------------------------------------------------------------
    public const string RES_PATH = "Prefab/UI/TemplateUI/ArrayCard/RecommendDeck/TemplateDeckCell";

    /// <summary>
    /// Supplies the current hero id and removes collected entries after a delete.
    /// </summary>
    [InjectData]
    private RecommendDeckModule rdMdl;

    /// <summary>
    /// The entry this cell shows.
    /// </summary>
    [InjectData]
    DeckCellData dcData;

    public TemplateDeckCell()
        : base(UIDefine.UI_DEPTH.TEMPLATE)
    {

    }

    protected override void OnSafeStart()
    {

        MGUtility.GetCompt<UILabel>(gameObject, "NameLable").text = dcData.showCardName.Value;
        // A deckId of 0 takes its icon from the hero's group icon, looked up by jobId.
        if (dcData.deckId.Value == 0)
        {
            HeroInfo hi = StaticData.ms_heroDic[dcData.jobId.Value];
            MGUtility.GetCompt<UITexture>(gameObject, "Cell/Icon").mainTexture = Singleton<GameDataManager>.Instance.LoadObject("Hero/HeroIcon/" + hi.strGroupIconName) as Texture;
        }
        
        else
        {
            MGUtility.GetCompt<UITexture>(gameObject, "Cell/Icon").mainTexture = Singleton<GameDataManager>.Instance.LoadObject("Hero/DeckIcon/" + dcData.strIcon.Value) as Texture;
        }

        // Type 0 entries come from the static deck table, so they cannot be deleted.
        if (dcData.type.Value == 0)
        {
            MGUtility.GetObj(gameObject, "DeleteBtn").SetActive(false);
        }
        else
        {
            MGUtility.GetObj(gameObject, "DeleteBtn").SetActive(true);
        }

        RespondButtonClick("DeleteBtn", delegate(GameObject go)
            {
                // The type is checked again in the handler, so type 0 entries are never deleted
                // even if the button is active.
                if (dcData.type.Value == 0)
                {
                    return;
                }
                Singleton<NetSender>.Instance.C2S_SHOW_CARD_DELETE(dcData.showCardIndex.Value, (int err) => 
                {
                    // The entry leaves the module only after the server reports error code 0.
                    if(err == 0)
                    {
                        rdMdl.RemoveDeckCollection(dcData.showCardIndex.Value);
                    }   
                });
            });

        RespondButtonClick("Cell", delegate(GameObject go)
            {
                DeckDetailData groupCardInfo = DataRepository.GlobalRepo.FetchDataModule<DeckDetailData>();
                if (groupCardInfo == null)
                    return;

                // The deck data is cleared before the editor opens, so nothing from an earlier
                // deck carries over.
                groupCardInfo.Clear();
                LayoutArrayCard layoutArrayCard = UIManager.Instance.FindUI<LayoutArrayCard>();

                if (layoutArrayCard == null)
                {
                    return;
                }

                groupCardInfo.heroId.Value = rdMdl.curHeroID.Value;

                // The editor opens before its data is filled; type 0 entries call
                // UpdateNewCardGroupList at the end, and other entries only after the server
                // replies.
                layoutArrayCard.gotoGroupCard(-1, -1, -1, 1, rdMdl.curHeroID.Value, -99, -99, null, dcData.showCardName.Value);

                if (dcData.type.Value == 0)
                {
                    DeckInfo deckInfo = null;
                    StaticData.ms_dicDeck.TryGetValue(dcData.deckId.Value, out deckInfo);
                    if (deckInfo != null)
                    {
                        // The name gets a numeric suffix when the player already has decks whose
                        // names contain it; see GetNewGroupName.
                        groupCardInfo.groupCardName.Value = GetNewGroupName(dcData.showCardName.Value);
                        groupCardInfo.heroId.Value = rdMdl.curHeroID.Value;

                        foreach (KeyValuePair<int, int> card in deckInfo.dicDeckCard)
                        {
                            int _cardCnt = 0;
                            // TryGetValue leaves the count at 0 when the player owns none of the
                            // card; AddCard then receives the owned count and the deck count.
                            Globals.Instance.m_userCardGroupData.owncardinfo.TryGetValue(card.Key, out _cardCnt);
                            
                            groupCardInfo.AddCard(card.Key, _cardCnt, card.Value);
                        }

                        // Four slots are used, in the order Weapon, Armor, Jewelry, Artifact (a
                        // slot's index is its equip type); -1 means empty.
                        groupCardInfo.equips.Value = new List<int>() { -1, -1, -1, -1 };
                        if (StaticData.ms_dicHeroEquipConfig.ContainsKey(deckInfo.nEquipIndex))
                        {
                            HeroEquipConfig heroequip = StaticData.ms_dicHeroEquipConfig[deckInfo.nEquipIndex];
                            groupCardInfo.equips.Value = new List<int>() { heroequip.Weapon, heroequip.Armor, heroequip.Jewelry, heroequip.Artifact };
                        }
                        for (int i = 0; i < groupCardInfo.equips.Value.Count; i++)
                        {
                            // List Find returns 0, the int default, when nothing matches, so an
                            // unowned item and an empty slot (-1) both go to the scan below.
                            int _temp = Globals.Instance.m_Items.AllEquip.Find(_id => { return _id == groupCardInfo.equips.Value[i]; });//true为已装备该物品
                            // A slot whose configured item is among the player's equipment keeps
                            // it. Otherwise the player's equipment of the slot's type is scanned,
                            // with later matches overwriting earlier ones.
                            if (_temp > 0)
                            {
                                groupCardInfo.equips.Value[i] = groupCardInfo.equips.Value[i];
                            }
                            else
                            {
                                foreach (int allEquipIndex in Globals.Instance.m_Items.AllEquip)
                                {
                                    EquipInfo _equip = StaticData.ms_equipDic[allEquipIndex];
                                    // The hero id must appear as a whole number in the element's
                                    // hero id text: the lookarounds reject digits on either side.
                                    // For example, hero 1 matches in "1,12" but not in "12" or
                                    // "21".
                                    if (_equip.nEquipType == i && Regex.IsMatch(StaticData.GetDataList<ElementInfo>(StaticData.DataType.DT_ElementInfo)[_equip.nAlignment].strHeroID, "(?<!\\d)" + Regex.Escape(groupCardInfo.heroId.Value.ToString()) + "(?!\\d)"))
                                    {
                                        groupCardInfo.equips.Value[_equip.nEquipType] = allEquipIndex;
                                    }
                                }
                            }
                        }
                    }
                    // On the type 0 path the editor refreshes right away, whether or not the deck
                    // was found.
                    layoutArrayCard.UpdateNewCardGroupList();
                }

                else
                {

                    Singleton<NetSender>.Instance.C2S_SHOW_CARD_DETAIL_INFO(dcData.showCardIndex.Value, (int err) => 
                    {
                        if (err == 0)
                        {
                            layoutArrayCard.UpdateNewCardGroupList();
                        }
                    });
                }

                // The close event goes out at once, without waiting for a server reply;
                // TemplateRecommendDeck closes itself when it receives it.
                EventManager.SendEvent(GameEvent.EventType.UI_CLOSE_DECKRECOMMEND);
            });
    }

    /// <summary>
    /// Counts existing deck names that contain the base name and appends that count. For example,
    /// with "Aggro" and "Aggro1" present, "Aggro" becomes "Aggro2", and with neither present it
    /// stays "Aggro". The match is by substring, so "My Aggro" counts too.
    /// </summary>
    string GetNewGroupName(string strBaseName)
    {
        int _cnt = 0;
        foreach (var item in Globals.Instance.m_userCardGroupData.grouplistinfo)
        {
            if (item.m_strGroupName.Contains(strBaseName))
            {
                ++_cnt;
            }
        }
        return _cnt > 0 ? strBaseName + _cnt : strBaseName;
    }

}
