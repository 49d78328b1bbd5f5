/*
 * Gathers fixed resource paths and scene object names as constants for loading and finding card
 * and battle assets. Every path is relative and has no file extension.
 */
using UnityEngine;
public class ResDefine
{
	#region 卡牌相关资源路径.
	public const string CARD_PREFAB_PATH = "Prefab/Card/BaseCard";
    public const string CARD_PREFAB_PATH_MONSTER = "Prefab/Card/BaseCard_Monster";
    public const string CARD_PREFAB_PATH_SKILL = "Prefab/Card/BaseCard_Skill";
    public const string CARD_PREFAB_PATH_HERO = "Prefab/Card/BaseCard_Hero";
    public const string CARD_PREFAB_PATH_BIGMON = "Prefab/Card/BaseCard_BigMon";
    public const string CARD_PREFAB_PATH_BIGPICMON = "Prefab/Card/BaseCard_BigPicMon";
    public const string CARD_PREFAB_PATH_BIGPICSKILL = "Prefab/Card/BaseCard_BigPicSkill";
	public const string CARD_MONSTER_PREFAB_PATH = "Prefab/Card/CardMonster";
	public const string CARD_GIANT_MONSTER_PREFAB_PATH = "Prefab/Card/GiantMonster";
	public const string CARD_BACK_PREFAB_PATH = "Prefab/Card/CardBack";
	/// <summary>
	/// Equals UIDefine.LAYOUT_PATH + UIDefine.UI_NAME_MONSTERDISPLAY, so a change to either of
	/// those has to be repeated here.
	/// </summary>
	public const string CARD_CARDA_MOSTERDIS_PATH = "Prefab/UI/MainUI/LayoutMonsterDisPlay";

	/// <summary>
	/// The three material paths differ only by the suffixes "", " 1" and " 2".
	/// </summary>
	public const string CARD_FLARE_MAT1_PATH = "Materials/CardEffect";	// 加减流光材质1
	public const string CARD_FLARE_MAT2_PATH = "Materials/CardEffect 1";// 加减流光材质2
	public const string CARD_FLARE_MAT3_PATH = "Materials/CardEffect 2";// 加减流光材质3

	/// <summary>
	/// Unity names an instantiated copy after its source with "(Clone)" appended, so these names
	/// match copies of the BaseCard, CardMonster and CardBack prefabs.
	/// </summary>
	public const string CARD_OBJ_NAME = "BaseCard(Clone)";
	public const string CARD_MON_OBJ_NAME = "CardMonster(Clone)";
	public const string CARD_BACK_OBJ_NAME = "CardBack(Clone)";

	/// <summary>
	/// These match instantiated copies of the prefabs at BATTLE_ENEMY_HEAD_COLLIDER_PATH and
	/// BATTLE_HERO_HEAD_COLLIDER_PATH.
	/// </summary>
	public const string ENEMY_COLLIDER_OBJ_NAME = "EnemyHeadCollider(Clone)";
	public const string HERO_COLLIDER_OBJ_NAME = "HeroHeadCollider(Clone)";
	public const string SPINE_OBJ_NAME = "skeleton";

	/// <summary>
	/// The hero or down side ends in 0 and the enemy or up side ends in 1; the card back,
	/// return-to-hand and flash grid paths below follow the same pattern.
	/// </summary>
	public const string HERO_MON_POS_PREFAB_PATH = "Prefab/BattleArea/CardMonPos/S0";
	public const string ENEMY_MON_POS_PREFAB_PATH = "Prefab/BattleArea/CardMonPos/S1";

	public const string HERO_CARDBACK_POS_PREFAB_PATH = "Prefab/BattleArea/CardBackPos/CardBack0";
	public const string ENEMY_CARDBACK_POS_PREFAB_PATH = "Prefab/BattleArea/CardBackPos/CardBack1";

	public const string HERO_RETURN_HAND_POS_PREFAB_PATH = "Prefab/BattleArea/BackToHandPos/BackToHand0";
	public const string ENEMY_RETURN_HAND_POS_PREFAB_PATH = "Prefab/BattleArea/BackToHandPos/BackToHand1";

	public const string DOWN_FLASH_GRID_POS_PREFAB_PATH = "Prefab/BattleArea/FlashGridPos/FlashGrid0";
	public const string UP_FLASH_GRID_POS_PREFAB_PATH = "Prefab/BattleArea/FlashGridPos/FlashGrid1";

	public const string DOWN_FLASH_GRID_BLING_POS_PREFAB_PATH = "Prefab/BattleArea/FlashGridPos/FlashGridBling0";
	public const string UP_FLASH_GRID_BLING_POS_PREFAB_PATH = "Prefab/BattleArea/FlashGridPos/FlashGridBling1";

	/// <summary>
	/// Ends with a slash so a file name can be appended to it; BATTLE_RESOURCE_PATH does the same.
	/// </summary>
	public const string GIANT_MONSTER_SPINE_PREFAB_PATH = "Prefab/Card/GiantMonster/";
	#endregion

    public const string BATTLE_RESOURCE_PATH = "Prefab/BattleArea/";

    public const string BATTLE_ENEMY_HEAD_COLLIDER_PATH = "Prefab/BattleArea/Collider/EnemyHeadCollider";
    public const string BATTLE_HERO_HEAD_COLLIDER_PATH = "Prefab/BattleArea/Collider/HeroHeadCollider";

	public const string BATTLE_DARKBOARD_PATH="Prefab/Terrain/darkBoard/darkBoardPrefab";
}
