/*
 * Shows one deck shared on the server: the owner name with ladder tier, the deck name, a scaled
 * collection count, hero details and four equipment icons. Each label is bound to one field of the
 * injected deck data through RespondData, so its handler runs again whenever that field changes.
 * The check button pops up the deck display with the same data and attaches it under the deck
 * editor layout.
 */
using UnityEngine;

using TCG;

public class TemplateDeckShareCell : TemplateBase
{
    ////----------------------------------------------------------------------------
    public const string RES_PATH = "Prefab/UI/TemplateUI/DeckStore/TemplateDeckShareCell";
    
    /// <summary>
    /// Looked up once in OnSafeAwake and then used by the equipment handler.
    /// </summary>
    private UIGrid m_equipGrid;
    ////----------------------------------------------------------------------------
    [InjectData]
    ServerRecommendDeckData srdData;
    ////----------------------------------------------------------------------------
    public TemplateDeckShareCell()
        : base(UIDefine.UI_DEPTH.TEMPLATE)
    {
    }

    protected override void OnSafeAwake()
    {
        base.OnSafeAwake();

        m_equipGrid = MGUtility.GetCompt<UIGrid>(gameObject, "EquipGrid");
    }

    protected override void OnSafeStart()
    {
        RespondButtonClick("CheckButton", delegate(GameObject btn)
        {
            DeckDetailData groupCardInfo = DataRepository.GlobalRepo.FetchDataModule<DeckDetailData>();
            // The popup is shown only when the global deck data module exists, but it receives the
            // shared deck data, not that module.
            if (groupCardInfo != null)
            {
                GameObject go = Singleton<UIManager>.Instance.Popup("Prefab/UI/TemplateUI/ArrayCard/CardGroupDisplay/TemplateCardGroupShow", srdData);
                Singleton<UIManager>.Instance.Attach(UIManager.Instance.FindUI<LayoutArrayCard>().gameObject, go);
            }
        });

        RespondData<UILabel>("TitleText", srdData, srdData.playerName.Name, delegate(ViewHandlerArgs<UILabel> args)
        {
            // The title is the formatted player name, with the tier's battle name in parentheses
            // when the tier is in the table, e.g. "Name(BattleName)".
            string _title = string.Format(MessageManager.Instance.GetMessageInfo((int)Messageinfo.Name), args.updateData.Value);
            StairInfo stairInfo = null;
            StaticData.ms_stairlistDic.TryGetValue(srdData.stair.Value, out stairInfo);
            if (stairInfo != null)
            {
                _title = _title + "(" + stairInfo.BattleName + ")";
            }
            args.target.text = _title;

                }
            );

        RespondData<UILabel>("CardWigdet/NameText", srdData, srdData.showCardName.Name, delegate(ViewHandlerArgs<UILabel> args)
        {
            args.target.text = args.updateData.Value as string;
        }
        );
        RespondData<UILabel>("CollNumText", srdData, srdData.collectionCount.Name, delegate (ViewHandlerArgs<UILabel> args)
        {
            // The shown value is the raw collection count times a global coefficient; for example,
            // 3 collections with a coefficient of 10 shows 30.
            int _temp = GlobalInfo.GetValueByGlobalType(GlobalInfo.GLOBAL_TYPE.DECK_SHARE_COLLECTION_COEFFICIENT);
            args.target.text = string.Format(MessageManager.Instance.GetMessageInfo((int)Messageinfo.COLLECTION), srdData.collectionCount.Value * _temp);
        }
        );
        RespondData<UILabel>("CardWigdet/PropertyText", srdData, srdData.jobId.Name, delegate(ViewHandlerArgs<UILabel> args)
            {
                HeroInfo info = null;
                // PropertyText and PropertyIcon both show the hero's strViceAlign text, or an
                // empty string when jobId is not in the hero table.
                args.target.text = StaticData.ms_heroDic.TryGetValue(srdData.jobId.Value , out info) ? info.strViceAlign : string.Empty;
            }
        );
        RespondData<UILabel>("CardWigdet/PropertyIcon", srdData, srdData.jobId.Name, delegate(ViewHandlerArgs<UILabel> args)
            {
                HeroInfo info = null;
                args.target.text = StaticData.ms_heroDic.TryGetValue(srdData.jobId.Value , out info) ? info.strViceAlign : string.Empty;
            }
        );
        RespondData<UITexture>("CardWigdet/HeroIcon", srdData, srdData.jobId.Name, delegate(ViewHandlerArgs<UITexture> args)
            {
                HeroInfo info = null;
                if(StaticData.ms_heroDic.TryGetValue(srdData.jobId.Value , out info))
                {
                    Texture tex = Singleton<GameDataManager>.Instance.LoadHeroTexture(info.strGroupIconName);
                    // The existing texture is kept when loading fails.
                    if(tex != null)
                    {
                        args.target.mainTexture = tex;
                    }
                }
            }

            );
        RespondData<UIGrid>("EquipGrid", srdData , srdData.equips.Name, delegate(ViewHandlerArgs<UIGrid> args)
            {
                ItemInfo _itemInfo = null; EquipInfo _equipInfo = null;
                // Exactly four equipment ids are expected; an empty slot (-1) is skipped. Every
                // icon is placed by its equip type, not by its list position.
                for (int i = 0; i < 4; i++)
                {
                    StaticData.ms_itemInfoDic.TryGetValue(srdData.equips.Value[i], out _itemInfo);
                    if (!StaticData.ms_equipDic.TryGetValue(srdData.equips.Value[i], out _equipInfo)) continue;
                    // The target child is named after the equip type; for example, type 2 gives
                    // "equip2/equipIcon".
                    UISprite _icon = MGUtility.GetCompt<UISprite>(m_equipGrid.gameObject, "equip" + _equipInfo.nEquipType + "/equipIcon");
                    MGUtility.ChangeAtlas(_icon, _itemInfo.strAtlas, _itemInfo.strIcon);
                }
            });

    }
    ////----------------------------------------------------------------------------
}
