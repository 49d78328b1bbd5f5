/*
 * Sort orders for card, deck, reward and battle-entry lists. CardCompare.Compare holds the shared
 * card order. The deck, id and CardInfo comparers look cards up in StaticData.ms_cardConfigDic
 * where needed, then fall back to nID when it reports a tie. CardInGroupComparer,
 * BattleEnterComparer and RewardItemComparer each use their own separate key order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
namespace TCGCardCompare
{
	public class CardCompare
	{
		/// <summary>
		/// Orders by cost, then alignment, then rarity with rarer first, then base card id; main type
		/// breaks ties between cards with the same base card id. Returns 0 for cards equal on all of these.
		/// </summary>
		public static int Compare(CardInfo x, CardInfo y)
		{
			int nCost = x.nCost;
			int nCost2 = y.nCost;
			if (nCost > nCost2)
			{
				return 1;
			}
			if (nCost < nCost2)
			{
				return -1;
			}
			int nAlignment = x.nAlignment;
			int nAlignment2 = y.nAlignment;
			if (nAlignment > nAlignment2)
			{
				return 1;
			}
			if (nAlignment < nAlignment2)
			{
				return -1;
			}
			int nRare = x.nRare;
			int nRare2 = y.nRare;
			// Rarity is reversed: nRare 3 against 1 returns -1, so the rarer card sorts first.
			if (nRare > nRare2)
			{
				return -1;
			}
			if (nRare < nRare2)
			{
				return 1;
			}
			if (x.nBaseCardID == y.nBaseCardID)
			{
				GameDefine.CARD_MAIN_TYPE mainType = x.mainType;
				GameDefine.CARD_MAIN_TYPE mainType2 = y.mainType;
				if (mainType > mainType2)
				{
					return 1;
				}
				if (mainType < mainType2)
				{
					return -1;
				}
			}
			// With equal base ids, this is reached only when the main types also match, and
			// CompareTo then gives 0.
			return x.nBaseCardID.CompareTo(y.nBaseCardID);
		}
	}
}
public class GroupCardsComparerForDeck : IComparer<TCG.DeckCardData>
{
	public int Compare(TCG.DeckCardData data1, TCG.DeckCardData data2)
	{
		CardInfo cardInfo = StaticData.ms_cardConfigDic[data1.cardId.Value];
		CardInfo cardInfo2 = StaticData.ms_cardConfigDic[data2.cardId.Value];
		// When CardCompare reports a tie, the config nID decides; two entries with the same card
		// id still compare equal.
		int num = TCGCardCompare.CardCompare.Compare(cardInfo, cardInfo2);
		if (num != 0)
		{
			return num;
		}
		int nID = cardInfo.nID;
		int nID2 = cardInfo2.nID;
		return nID.CompareTo(nID2);
	}
}
public class GroupCardsComparer : IComparer<int>
{
	public int Compare(int id1, int id2)
	{
		CardInfo cardInfo = StaticData.ms_cardConfigDic[id1];
		CardInfo cardInfo2 = StaticData.ms_cardConfigDic[id2];
		int num = TCGCardCompare.CardCompare.Compare(cardInfo, cardInfo2);
		if (num != 0)
		{
			return num;
		}
		int nID = cardInfo.nID;
		int nID2 = cardInfo2.nID;
		return nID.CompareTo(nID2);
	}
}
public class AllCardsComparer : IComparer<CardInfo>
{
	public int Compare(CardInfo x, CardInfo y)
	{
		int num = TCGCardCompare.CardCompare.Compare(x, y);
		if (num != 0)
		{
			return num;
		}
		int nID = x.nID;
		int nID2 = y.nID;
		return nID.CompareTo(nID2);
	}
}
public class CardInGroupComparer : IComparer<CardInGroupData>
{
	public int Compare(CardInGroupData x, CardInGroupData y)
	{
		// The keys here run cost, then rarity (rarer first), then alignment, then nID, so
		// alignment ranks below rarity, unlike in CardCompare, and base card id plays no part.
		int nCost = x.m_cardInfo.nCost;
		int nCost2 = y.m_cardInfo.nCost;
		if (nCost != nCost2)
		{
			// CaseInsensitiveComparer ignores case only for strings; for these boxed ints it falls
			// back to an ordinary numeric comparison.
			return new CaseInsensitiveComparer().Compare(nCost, nCost2);
		}
		int nRare = x.m_cardInfo.nRare;
		int nRare2 = y.m_cardInfo.nRare;
		if (nRare != nRare2)
		{
			return new CaseInsensitiveComparer().Compare(nRare2, nRare);
		}
		int nAlignment = x.m_cardInfo.nAlignment;
		int nAlignment2 = y.m_cardInfo.nAlignment;
		if (nAlignment != nAlignment2)
		{
			return new CaseInsensitiveComparer().Compare(nAlignment, nAlignment2);
		}
		int nID = x.m_cardInfo.nID;
		int nID2 = y.m_cardInfo.nID;
		return new CaseInsensitiveComparer().Compare(nID, nID2);
	}
}
public class BattleEnterComparer : IComparer<BattleEnterData>
{
	public int Compare(BattleEnterData x, BattleEnterData y)
	{
		int nStageNum = x.m_enterInfo.nStageNum;
		int nStageNum2 = y.m_enterInfo.nStageNum;
		// Orders by stage number alone, so entries on the same stage compare equal.
		return new CaseInsensitiveComparer().Compare(nStageNum, nStageNum2);
	}
}
public class RewardItemComparer : IComparer<RewardItemData>
{
	public int Compare(RewardItemData x, RewardItemData y)
	{
		int nRare = x.m_itemInfo.nRare;
		int nRare2 = y.m_itemInfo.nRare;
		if (nRare != nRare2)
		{
			// The arguments are swapped so the higher nRare comes first; equal rarity falls back
			// to ascending nID.
			return nRare2.CompareTo(nRare);
		}
		int nID = x.m_itemInfo.nID;
		int nID2 = y.m_itemInfo.nID;
		return nID.CompareTo(nID2);
	}
}
