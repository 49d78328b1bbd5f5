/*
 * Wraps a network mail record for display. Parse copies the wire fields, builds NameArgs from the
 * mail's key/value args plus the current user's name, and refreshes the reward list. The display
 * properties then derive sender, type label, title and content. They take text from the mail
 * itself when showId is negative and from the mail-reward config table otherwise. Update re-parses
 * the mail and raises OnChanged, and NotifyDelete raises OnDelete once. The equality operators
 * match mails by type and mailIndex.
 */
using System;
using System.Collections.Generic;

using TCG;
using tcgNetwork;

public class MailInfo {
    /// <summary>
    /// The numbers match the raw type integer; mailType casts it unchecked, so an unknown number
    /// gives an unnamed enum value.
    /// </summary>
    public enum MailType {
        Friend = 1, // 好友邮件
        System = 2, // 系统邮件
        APMail = 3,   // 体力领取邮件
    }

    public class KeyValue {
        public KeyValue(KeyVal info) {
            Parse(info);
        }
        
        public string key { get; set; }
        public string value { get; set; }
        
        public void Parse(KeyVal info) {
            this.key = info.key;
            this.value = info.value;
        }

        /// <summary>
        /// Appends one KeyValue per source entry in order, keeping duplicate keys; the target list
        /// is not cleared first.
        /// </summary>
        public static void Fill2Dic(List<KeyValue> list, List<KeyVal> listFrom) {
            listFrom.ForEach((arg) => {
                list.Add(new KeyValue(arg));
            });
        }

        /// <summary>
        /// Writes through the indexer, so a later duplicate key overwrites an earlier one and
        /// entries not in listFrom stay.
        /// </summary>
        public static void Fill2Dic(Dictionary<string, string> list, List<KeyVal> listFrom) {
            listFrom.ForEach((arg) => {
                list[arg.key] = arg.value;
            });
        }
    }
    
    public class Arg {
        public Arg(tcgNetwork.Arg info) {
            Parse(info);
        }
        
        public int key { get; set; }
        public int value { get; set; }

        public void Parse(tcgNetwork.Arg info) {
            this.key = info.key;
            this.value = info.value;
        }

        /// <summary>
        /// Appends in source order without clearing the target list.
        /// </summary>
        public static void Fill2List(List<Arg> list, List<tcgNetwork.Arg> listFrom) {
            listFrom.ForEach((arg) => {
                list.Add(new Arg(arg));
            });
        }
    }

    public enum RewardType {
        Gift = 1,
        AP = 2, // 体力
    }

    /// <summary>
    /// Substitution arguments passed to RichTextHelper.Convert when Content is built.
    /// </summary>
    public Dictionary<string, string> NameArgs { get; set; }
    public string fromName { get; set; }
    public int fromUid{ get; set; }
    public int hasReward{ get; set; }
    public string head{ get; set; }
    public string message{ get; set; }
    public int read{ get; set; }
    public int receiveTime{ get; set; }
    public int showId{ get; set; }
    public int type{ get; set; }
    public List<Arg> mailRewards { get; set; }
    public int mailIndex { get; set; }

    /// <summary>
    /// Friend and APMail show the stored sender name; every other type shows message 555 whatever
    /// showId is.
    /// </summary>
    public string FromName {
        get{
            if (mailType==MailType.Friend || mailType == MailType.APMail) {
                return fromName;
            }else
            { //显示时替换为 系统
                if (showId < 0 ) {
                    return MessageManager.Instance.GetMessageInfo (555);   // 系统
                } else {
                    return MessageManager.Instance.GetMessageInfo (555);   // 系统
                }
            }
        }
    }

    /// <summary>
    /// A type outside the three named values returns null, so callers must handle null.
    /// </summary>
    public string mailTypeStr{
        get { 
            if (mailType==MailType.Friend) {
                return MessageManager.Instance.GetMessageInfo (553); // "玩家"
            } else if (mailType==MailType.System || mailType == MailType.APMail) { // APMail 也是系统邮件
                return MessageManager.Instance.GetMessageInfo (552);//"系统";
            } else {
                return null;
            }
        }
    }

    /// <summary>
    /// A negative showId means the title came with the mail and has symbols stripped. Otherwise
    /// showId is a row ID in the mail-reward config; a missing row gives an empty string. The table
    /// is fetched and searched on every read.
    /// </summary>
    public string Title {
        get {
            if (showId < 0 ) {
                return NGUIText.StripSymbols(head);
            } else {
                List<MailRewardInfo> listMRInfo = StaticData.GetDataList<MailRewardInfo>( StaticData.DataType.DT_MailReward_Config );
                MailRewardInfo info = listMRInfo.Find( item => item.ID == showId );
                if (info == null) {
                    return string.Empty;
                }
                return info.HEAD;
            }
        }
    }
    /// <summary>
    /// With a negative showId, System mails keep their markup and are converted with NameArgs and a
    /// copy of the colour table, while other types are stripped. Otherwise the config row's
    /// localized MESSAGE is converted the same way.
    /// </summary>
    public string Content {
        get {
            if (showId < 0 ) {
                if (mailType == MailType.System ) {
                    string str = message;
                    str = RichTextHelper.Convert( str, NameArgs, NoticeInfo.GetColorMap() );

                    return str;
                }
                return NGUIText.StripSymbols(message);
            }else { //程序通用邮件处理
               
                List<MailRewardInfo> listMRInfo = StaticData.GetDataList<MailRewardInfo>( StaticData.DataType.DT_MailReward_Config );
                // 找不到就为空。
                MailRewardInfo info = listMRInfo.Find( item => item.ID == showId );
                string str = info != null ? info.MESSAGE : string.Empty;
                str = RichTextHelper.Convert( str, NameArgs, NoticeInfo.GetColorMap() );
                return str;
            }
        }
    }

    /// <summary>
    /// Only 1 counts as read.
    /// </summary>
    public bool Read {
        get {
            return read == 1;
        }
    }
    public MailType mailType {
        get {
            return (MailType)type;
        }
    }

    /// <summary>
    /// True only when the list holds rewards and the raw flag is exactly 1.
    /// </summary>
    public bool HasRewardToGet {
        get {
            return HasReward && hasReward == 1;
        }
    }
    /// <summary>
    /// Parse must have run first, since mailRewards is null until then.
    /// </summary>
    public bool HasReward {
        get {
            return mailRewards.Count > 0;
        }
    }

    /// <summary>
    /// Only APMail gives AP; every other type counts as Gift.
    /// </summary>
    public RewardType rewardType {
        get {
            if (mailType == MailType.APMail) {
                return RewardType.AP;
            }
            return RewardType.Gift;
        }
    }

    public DateTime ReceiveDateTime {
        get {
            return TimeMgr.TimeStamp2ServerDateTime( receiveTime );
        }
    }
    public string ReceiveDateTimeStr {
        get {
            // The date format string is message 556.
            return ReceiveDateTime.ToString(MessageManager.Instance.GetMessageInfo(556) );
        }
    }

    /// <summary>
    /// Equals and GetHashCode keep reference identity, while == compares type and mailIndex, so two
    /// instances can be == without being Equals.
    /// </summary>
    public override bool Equals( object obj ) {
        return base.Equals( obj );
    }
    public override int GetHashCode() {
        return base.GetHashCode();
    }
    
    public event Action<MailInfo> OnChanged;

    public event Action OnDelete;

    public void NotifyChange() {
        if (OnChanged != null) {
            OnChanged( this );
        }
    }

    /// <summary>
    /// Handlers are dropped after one call, so a second NotifyDelete does nothing unless handlers
    /// are added again.
    /// </summary>
    public void NotifyDelete() {
        if (OnDelete != null) {
            OnDelete();
            OnDelete = null;
        }
    }

    public void Parse(Mail info) {
        fromName = info.fromName;
        fromUid = info.fromUid;
        hasReward = info.hasReward;
        head = info.head;
        message = info.message;
        read = info.read;
        receiveTime = info.receiveTime;
        showId = info.showId;
        type = info.type;
        mailIndex = info.mailIndex;
        NameArgs = new Dictionary<string, string>();
        KeyValue.Fill2Dic( NameArgs, info.args );
        // Set after the server args, so it overrides any server arg with the same key.
        NameArgs["UserName"] = Globals.Instance.m_userData.strUserName;

        // 有数据 就更新 没数据 就设为空
        if (info.mailRewards == null || info.mailRewards.Count == 0) {
            // With no incoming rewards the existing list is emptied in place and the same object
            // is kept; with none yet, an empty list is made.
            if (mailRewards != null) {
                mailRewards.Clear();
            } else {
                mailRewards = new List<Arg>();
            }
            return;
        }
        // A fresh list replaces the old one; references taken earlier still hold the previous
        // contents.
        mailRewards = new List<Arg>();
        Arg.Fill2List( mailRewards, info.mailRewards );
    }

    public void Update(Mail info) {
        Parse( info );
        NotifyChange();
    }
    #region Operator Overload
    /// <summary>
    /// False if either side is null; otherwise compares the raw type integers and mailIndex. Only
    /// this operand order is defined.
    /// </summary>
    public static bool operator==( Mail a, MailInfo b ) {
        if (Equals( null, a ) || Equals( null, b )) {
            return false;
        }
        return a.type == b.type && a.mailIndex == b.mailIndex;
    }

    public static bool operator!=( Mail a, MailInfo b ) {
        return !(a == b);
    }

    /// <summary>
    /// Two nulls compare equal and one null compares unequal; static object.Equals is used so the
    /// check does not re-enter this operator.
    /// </summary>
    public static bool operator==( MailInfo a, MailInfo b ) {
        if (Equals( null, a ) || Equals( null, b )) {
            return Equals( a, b );
        }
        return a.mailType == b.mailType && a.mailIndex == b.mailIndex;
    }

    public static bool operator!=( MailInfo a, MailInfo b ) {
        return !(a == b);
    }
    #endregion
}
