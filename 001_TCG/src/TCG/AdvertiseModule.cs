/*
 * Holds first top-up advertisement data. AdvertiseFirstTopModule is one FirstRmb config row with
 * two icons and up to six item and count pairs. AdvertiseModule exposes the static map of these
 * rows, plus the one entry that AdvertiseMgr selects before binding it to the view.
 */
using System.Collections.Generic;
using UnityEngine;
using TCG;
using tcgData;
using tcgNetwork;

namespace TCG
{
    public class AdvertiseFirstTopModule : DataContainer
	{
		public NumDataHandler<int>				ID;
		public StrDataHandler				    Icon;
        public StrDataHandler                   CardIcon;
        public int						        Item1;
        public int						        ItemNum1;
        public int						        Item2;
        public int						        ItemNum2;
        public int						        Item3;
        public int						        ItemNum3;
        public int						        Item4;
        public int						        ItemNum4;
        public int						        Item5;
        public int						        ItemNum5;
        public int						        Item6;
        public int						        ItemNum6;

        public Dictionary<int, int> AllRewards
        {
            get
            {
                // Builds a new item-to-count map on each read, skipping slots whose item ID is 0;
                // a repeated item ID keeps the later slot's count. Item1 101 with 5, Item2 0, and
                // Item3 202 with 1 give {101: 5, 202: 1}.
                var ret = new Dictionary<int, int>();
                if (this.Item1 != 0)
                {
                    ret[Item1] = ItemNum1;
                }
                if (this.Item2 != 0)
                {
                    ret[Item2] = ItemNum2;
                }
                if (this.Item3 != 0)
                {
                    ret[Item3] = ItemNum3;
                }
                if (this.Item4 != 0)
                {
                    ret[Item4] = ItemNum4;
                }
                if (this.Item5 != 0)
                {
                    ret[Item5] = ItemNum5;
                }
                if (this.Item6 != 0)
                {
                    ret[Item6] = ItemNum6;
                }
                return ret;
            }
        }

        public void Parse(FirstRmb config)
		{
			ID.Value = config.ID;
			Icon.Value = config.Icon;
		    CardIcon.Value = config.CardIcon;
            Item1 = config.Item1;
            ItemNum1 = config.ItemNum1;
            Item2 = config.Item2;
            ItemNum2 = config.ItemNum2;
            Item3 = config.Item3;
            ItemNum3 = config.ItemNum3;
            Item4 = config.Item4;
            ItemNum4 = config.ItemNum4;
            Item5 = config.Item5;
            ItemNum5 = config.ItemNum5;
            Item6 = config.Item6;
            ItemNum6 = config.ItemNum6;
        }
	}

    public class AdvertiseModule: DataContainer
	{
        public Dictionary<int, AdvertiseFirstTopModule> adveriseFirstTops
        {
            // Returns StaticData.ms_AdvertiseFirstTopUpInfos itself, so changes made through it
            // affect the static data.
            get { return StaticData.ms_AdvertiseFirstTopUpInfos; }
        }

        public AdvertiseFirstTopModule adveriseFirstTop;
    }
}
