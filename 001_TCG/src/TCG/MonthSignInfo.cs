/*
 * Holds one day of the monthly sign-in table as observable fields, filled from its config row by
 * Parse with both flags reset to false.
 */
using System;
using tcgData;
using tcgNetwork;


namespace TCG
{
    public class MonthSignInfo : DataContainer
    {
        public const string FIsSigned = "IsSigned";
        public NumDataHandler<int> Month;
        public NumDataHandler<int> Index;
        public NumDataHandler<int> Id;
        public NumDataHandler<int> Num;
        public NumDataHandler<bool> IsSigned;
        public NumDataHandler<bool> Signable;

        /// <summary>
        /// Reads Month's decimal digits as a four-digit year followed by a two-digit month, takes
        /// Index as the day, and compares that date with the current date. A month part that fails
        /// to parse returns false.
        /// </summary>
        public bool IsToday
        {
            get
            {
                int year = 2016;
                DateTime dt= new DateTime();
                string monthS = Month.Value.ToString();
                if (Int32.TryParse(monthS.Substring(0, 4), out year))
                {
                    int month = 1;
                    int day = Index.Value;
                    if (!Int32.TryParse(monthS.Substring(4, 2), out month))
                    {
                        return false;
                    }
                    dt = new DateTime(year, month, day);                    
                    return (dt.Date == TimeMgr.CurrentDateTime.Date);
                }
                return false;
            }            
        }

        public void Parse(MonthSignInConfig config)
        {
            Month.Value = config.Month;
            Index.Value = config.Day;
            Id.Value = config.ItemId;
            Num.Value = config.ItemNum;
            IsSigned.Value = false;
            Signable.Value = false;
        }
    }

}
