using System;
using System.Collections.Generic;


using UnityEngine;

using TCG;
using tcgNetwork;

/// <summary>
/// Holds every mail newest first. NormalMail and APMail are rebuilt from AllMail on each read.
/// </summary>
public class MailMgr {
    public static MailMgr Instance {
        get {
            return Globals.Instance.m_MailMgr;
        }
    }
    public event Action OnHasRewardtoGetChange;
    public event Action<MailInfo> OnAddAllMail;

    /// <summary>
    /// Only system mail counts here; friend mail with rewards does not set this flag.
    /// </summary>
    public bool HasRewardtoGet {
        get {
            return NormalMail.Exists( info => (info.mailType == MailInfo.MailType.System && info.HasRewardToGet) );
        }
    }
    /// <summary>
    /// FindAll keeps AllMail's order, so this is newest first and a new list on each call.
    /// </summary>
    public List<MailInfo> NormalMail {
        get {
            // AllMail已经排过序
            List<MailInfo> list = AllMail.FindAll( info => info.rewardType == MailInfo.RewardType.Gift );
            return list;
        }
    }

    public List<MailInfo> AllMail = new List<MailInfo>();

    /// <summary>
    /// 体力是否能领取
    /// </summary>
    private bool _APMailCanGet = true;
    /// <summary>
    /// The setter notifies every stamina mail so its view can redraw the claim state.
    /// </summary>
    public bool APMailCanGet {
        get{ return _APMailCanGet; }
        private set {
            _APMailCanGet = value;
            APMail.ForEach( info => info.NotifyChange() );
        }
    }
    public List<MailInfo> APMail {
        get {
            List<MailInfo> list = AllMail.FindAll( info => info.rewardType == MailInfo.RewardType.AP );
            return list;
        }
    }

    /// <summary>
    /// Matches by type and mailIndex. A known mail is updated in place; a new one is added and
    /// announced through OnAddAllMail.
    /// </summary>
    public void AddOrUpdateMail(Mail mail) {
        MailInfo mailInfo = AllMail.Find( info => mail == info );
        if (mailInfo != null) {
            mailInfo.Update( mail );
            if (OnHasRewardtoGetChange != null) {
                OnHasRewardtoGetChange();
            }
        } else {
            mailInfo = new MailInfo();
            mailInfo.Parse( mail );
            AllMail.Add( mailInfo );
            if (OnAddAllMail != null) {
                OnAddAllMail( mailInfo );
            }
        }
        // Newest receiveTime first. List.Sort is not stable, so mails with equal times may swap
        // places.
        AllMail.Sort( ( a, b ) => {
            if (a.receiveTime > b.receiveTime) {
                return -1;
            } else if (a.receiveTime < b.receiveTime) {
                return 1;
            } else {
                return 0;
            }
        } );
    }

    /// <summary>
    /// A different instance with the same type and mailIndex removes the stored one; delete
    /// handlers run after removal.
    /// </summary>
    public void RemoveMail(MailInfo mail) {
        MailInfo mailInfo = AllMail.Find( info => mail == info );
        if (mailInfo != null) {
            AllMail.Remove( mailInfo );
            mailInfo.NotifyDelete();
        }
    }

    /// <summary>
    /// Server removals carry only the index, so the first mail with that index is removed whatever
    /// its type.
    /// </summary>
    public void RemoveMailDBID( int mailIdx ) {
        MailInfo mailInfo = AllMail.Find( info => info.mailIndex == mailIdx );
        if (mailInfo != null ) {
            RemoveMail( mailInfo );
            if (OnHasRewardtoGetChange != null) {
                OnHasRewardtoGetChange();
            }
        }
    }

    /// <summary>
    /// Stamina mail lights the top marker only while APMailCanGet is true. Nothing is updated while
    /// redPointList is null.
    /// </summary>
    public void CheckRedPoint() {
        // 未读邮件
        int unReadMailNum = NormalMail.FindAll( mail => !mail.Read && mail.mailTypeStr != null).Count;

        // 体力
        int vitalityMail = APMail.Count;
        DataRepository repo = DataRepository.GlobalRepo;
        RedPointModule redPointModule = repo.FetchDataModule<RedPointModule>();
        if (redPointModule.redPointList != null) {
            redPointModule.UpdateRedPointData(new RedPointData(RedPointData.Type.Mail, 0,
                                                               (unReadMailNum > 0 ||
                                                                (vitalityMail > 0
                                                                 && APMailCanGet))
                                                                   ? 1
                                                                   : 0));
            redPointModule.UpdateRedPointData( new RedPointData( RedPointData.Type.Mail_UnreadMail, unReadMailNum, ( unReadMailNum > 0 ? 1 : 0 ) ) );
            redPointModule.UpdateRedPointData( new RedPointData( RedPointData.Type.Mail_VitalityMail, vitalityMail, ( vitalityMail > 0 && APMailCanGet ) ? 1 : 0 ) );
        }
    }

    /// <summary>
    /// 发送邮件
    /// </summary>
    /// <param name="friend"> 好友</param>
    /// <param name="title"> 标题</param>
    /// <param name="content"> 内容</param>
    /// <param name="cb"> 回调返回错误码</param>
    public void SendMail( SocialMgr.FriendInfo friend, string title, string content, Action<int> cb) {
        Debug.Log("$$$$ sendMail to "+friend.displayName+"  title:"+title+"content:"+content);
        Singleton<NetSender>.Instance.C2S_MAIL_INFO((int)MailInfo.MailType.Friend, -1, friend.uid, title,content, cb);
    }
    /// <summary>
    /// 删除邮件
    /// </summary>
    /// <param name="mail"> 邮件</param>
    public void DeleteMail(MailInfo mail, Action<int> cb) {
        // -1 sends no friend uid, and there is no title or text.
        Singleton<NetSender>.Instance.C2S_MAIL_INFO( (int)MailAction.Delete, mail.mailIndex, -1, null, null, cb );
    }
    /// <summary>
    /// 领取礼物，物理 等。如果没有礼物，那就降级为标记为已读
    /// </summary>
    /// <param name="mail"> 邮件</param>
    public void GetMailAttach(MailInfo mail, Action<int> cb) {
        // rewardType only returns Gift or AP, so one branch always sets action.
        int action = 0;
        if (mail.rewardType == MailInfo.RewardType.Gift) {
            action = (int)MailAction.Attach;
        } else if (mail.rewardType == MailInfo.RewardType.AP) {
            action = (int)MailAction.Attach_AP; // 领取体力
        }
        Singleton<NetSender>.Instance.C2S_MAIL_INFO( action, mail.mailIndex, -1, null, null, cb );
    }

    /// <summary>
    /// Sends nothing for mail already read, so cb is never called in that case.
    /// </summary>
    public void MarkAsRead(MailInfo mail, Action<int> cb) {
        if (!mail.Read) {
            Singleton<NetSender>.Instance.C2S_MAIL_INFO((int)MailAction.MarkAsRead, mail.mailIndex, -1, null, null, cb);
        }
    }

    public void GetAllMailAttach(Action<int> cb ) {
        // -1 as the mail index addresses all mail.
        Singleton<NetSender>.Instance.C2S_MAIL_INFO( (int)MailAction.AttachAll, -1, -1, null, null, cb );
    }

    /// <summary>
    /// bInit 1 means a full list, so the old mail is cleared first. Removals run before additions,
    /// so an index in both lists ends up present.
    /// </summary>
    public void ProcessNetMsg( S2C_MailInfo netMailInfo ) {
        if (netMailInfo.bInit == 1) {
            AllMail.Clear();
        }
        netMailInfo.removeList.ForEach( ( int mailIdx ) => RemoveMailDBID( mailIdx ) );
        netMailInfo.mails.ForEach( mail => AddOrUpdateMail( mail ) );
        // Claiming stamina is allowed while the count is below 3. Setting this after the adds
        // means the notices reach the updated stamina mail.
        APMailCanGet = (netMailInfo.vitalityMail < 3);
        
        // Runs last so the markers reflect every change in this message.
        CheckRedPoint();
    }
}
