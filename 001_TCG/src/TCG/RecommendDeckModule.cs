using System.Collections.Generic;

namespace TCG
{
    /// <summary>
    /// The deck store lists for the hero being built (curHeroID): the preset decks of that hero,
    /// the decks players share (S2C_SHOW_CARD_INFO) and the ones this player collected
    /// (S2C_SHOW_CARD_COLLECTION_INFO).
    /// </summary>
    public class RecommendDeckModule : DataContainer
    {
        public NumDataHandler<int> curHeroID;
        public ListDataHandler<DeckCellData> systemRecommendList;
        public ListDataHandler<ServerRecommendDeckData> serverRecommendList;
        public ListDataHandler<ServerRecommendDeckData> userCollectionList;

        /// <summary>
        /// Rebuilds the preset deck list from the recommendation table for the current hero.
        /// </summary>
        public void ChangeSysRecDCDataByJobID()
        {
            List<DeckCellData> list = new List<DeckCellData>();
            List<DeckSystemRecommendInfo> configs = StaticData.GetDataList<DeckSystemRecommendInfo>(StaticData.DataType.DT_DeckSystemRecommendConfig);
            if (configs != null)
            {
                foreach (DeckSystemRecommendInfo info in configs)
                {
                    if (info.JobID != curHeroID.Value)
                    {
                        continue;
                    }
                    DeckCellData cell = new DeckCellData();
                    cell.type.Value = 0;
                    cell.deckId.Value = info.DeckID;
                    cell.jobId.Value = info.JobID;
                    cell.showCardIndex.Value = info.DeckID;
                    cell.showCardName.Value = MultiLanguageMgr.Instance.GetStr(info.Name);
                    cell.strIcon.Value = info.DeckID.ToString();
                    list.Add(cell);
                }
            }
            systemRecommendList.Value = list;
        }

        /// <summary>
        /// Drops a collected deck once the server has deleted it.
        /// </summary>
        public void RemoveDeckCollection(int showCardIndex)
        {
            if (userCollectionList.Value == null)
            {
                return;
            }
            List<ServerRecommendDeckData> list = new List<ServerRecommendDeckData>(userCollectionList.Value);
            list.RemoveAll(d => d.showCardIndex.Value == showCardIndex);
            userCollectionList.Value = list;
        }
    }
}
