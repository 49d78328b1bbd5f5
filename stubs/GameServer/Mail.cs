// The stand-in game server: mails. C2S_MAIL_INFO by its MailAction (write, delete, read, claim one
// or all), pushed back as S2C_MAIL_INFO; a new player gets the system mail of data.json's
// newPlayerMail; the stored mails come at login. Claimed goods go through Give.
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using tcgNetwork;
using C2S = Packet.PacketTypeC2S;
using S2C = Packet.PacketTypeS2C;

namespace GameServer
{
    public partial class GateServer
    {
        const int MAIL_FRIEND = 1, MAIL_SYSTEM = 2;

        static Mail NewMail(Player to, int type, int showId)
        {
            Mail m = new Mail();
            m.mailIndex = to.nextMailIndex++;
            m.type = type;
            m.showId = showId;
            m.hasReward = 0;
            m.read = 0;
            m.receiveTime = PlayerStore.Now();
            to.mails.Add(m);
            return m;
        }

        [LoginPush(10)]
        void PushMails(Session s)
        {
            Player p = s.Player;
            if (p.logins == 1)
            {
                JsonElement np = ServerData.Data.GetProperty("newPlayerMail");
                Mail m = NewMail(p, MAIL_SYSTEM, ServerData.Int(np, "showId"));
                m.mailRewards = np.GetProperty("rewards").EnumerateObject().Select(r => { Arg a = new Arg(); a.key = int.Parse(r.Name); a.value = r.Value.GetInt32(); return a; }).ToList();
                m.hasReward = 1;
            }
            S2C_MailInfo info = new S2C_MailInfo();
            info.bInit = 1;
            info.mails = p.mails.ToList();
            s.Send(S2C.S2C_MAIL_INFO, info);
        }

        [Request(C2S.C2S_MAIL_INFO)]
        int MailInfo(Session s, byte[] payload)
        {
            C2S_MailInfo req = new C2S_MailInfo(payload);
            Player p = s.Player;
            S2C_MailInfo res = new S2C_MailInfo();
            Mail m = p.mails.FirstOrDefault(x => x.mailIndex == req.mailIndex);
            switch ((MailAction)req.action)
            {
                case MailAction.Send:
                    Player to = m_players.ByUid(req.uid);
                    if (to == null || to == p)
                        return ERR_UNKNOWN;
                    m = NewMail(to, MAIL_FRIEND, -1);
                    m.fromUid = p.uid;
                    m.fromName = p.name;
                    m.head = req.title;
                    m.message = req.content;
                    res.mails = new List<Mail> { m };
                    Online(to.uid)?.Send(S2C.S2C_MAIL_INFO, res);
                    return 0;
                case MailAction.Delete:
                    if (m == null)
                        return ERR_UNKNOWN;
                    p.mails.Remove(m);
                    res.removeList = new List<int> { m.mailIndex };
                    break;
                case MailAction.MarkAsRead:
                    if (m == null)
                        return ERR_UNKNOWN;
                    m.read = 1;
                    res.mails = new List<Mail> { m };
                    break;
                case MailAction.Attach:
                case MailAction.AttachAll:
                    List<Mail> claimed = p.mails.Where(x => x.hasReward == 1 && (req.action == (int)MailAction.AttachAll || x == m)).ToList();
                    if (claimed.Count == 0)
                        return ERR_FAILED;
                    foreach (Mail c in claimed)
                    {
                        c.hasReward = 0;
                        c.read = 1;
                    }
                    Give(s, claimed.SelectMany(c => c.mailRewards).Select(a => KeyValuePair.Create(a.key, a.value)));
                    res.mails = claimed;
                    break;
                default:
                    return ERR_FAILED;
            }
            s.Send(S2C.S2C_MAIL_INFO, res);
            return 0;
        }
    }
}
