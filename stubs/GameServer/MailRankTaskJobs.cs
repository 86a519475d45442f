// Stand-in for the game server: mail, ranks, daily sign-in, tasks and level-up, shares for diamonds, and the show
// girls with their videos (J47-J52). Sign and task awards come from the shipped configs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using common;
using lobby;
using MsgID = lobby.MsgID;

namespace GameServer
{
    // A show girl of the gallery; other jobs (hearts, heads-up) find her here by Id.
    class ShowGirl
    {
        public int Id;
        public string Name, Age, Nationality, Description;
        public string[] Videos;
    }

    // What these jobs keep for one player.
    class Locker
    {
        public readonly List<MailAck.Mail> Mails = new List<MailAck.Mail>();
        public int SignDays;                                            // days signed in a row, up to 7
        public readonly Dictionary<int, int> TaskProgress = new Dictionary<int, int>();
        public readonly HashSet<int> TasksTaken = new HashSet<int>();
        public readonly HashSet<UserShareReq.ShareType> Shared = new HashSet<UserShareReq.ShareType>();
    }

    class MailRankTaskJobs
    {
        const int ShareDiamonds = 10, FreeVideos = 1;

        internal static readonly List<ShowGirl> Girls = new List<ShowGirl>
        {
            new ShowGirl { Id = 1, Name = "Lily", Age = "22", Nationality = "Canada", Description = "Loves poker nights and jazz.",
                Videos = new[] { "Hello from Lily", "Lily at the beach", "Lily's dance" } },
            new ShowGirl { Id = 2, Name = "Mia", Age = "24", Nationality = "Brazil", Description = "Dealer by day, singer by night.",
                Videos = new[] { "Mia sings", "Mia deals" } },
        };

        readonly Server server;
        readonly Dictionary<Account, Locker> lockers = new Dictionary<Account, Locker>();
        readonly List<XElement> signs, tasks;
        long lastMailId;

        public MailRankTaskJobs(Server server)
        {
            this.server = server;
            string configs = Path.Combine(server.ResourcesDir, "Configs");
            signs = XDocument.Load(Path.Combine(configs, "ConfigSignListData.xml")).Root.Elements().ToList();
            tasks = XDocument.Load(Path.Combine(configs, "ConfigTaskListData.xml")).Root.Elements().ToList();
            server.On<MaillistReq>(MsgID.MsgID_MaillistReq, (s, req) => s.Send(MsgID.MsgID_MaillistAck, MailList(s)));
            server.On<MailReq>(MsgID.MsgID_MailReq, ReadMail);
            server.On<MailGetAttachmentsReq>(MsgID.MsgID_MailGetAttachmentsReq, TakeAttachments);
            server.On<ClearOldMailReq>(MsgID.MsgID_ClearOldMailReq, ClearOldMail);
            server.On<NewmailNumReq>(MsgID.MsgID_NewmailNumReq, (s, req) =>
                s.Send(MsgID.MsgID_NewmailNumAck, new NewmailNumAck { num = s.Account == null ? 0 : NewMail(s.Account) }));
            server.On<GetRankListUserInfoReq>(MsgID.MsgID_GetRankListUserInfoReq, RankUser);
            server.On<QuerySignsReq>(MsgID.MsgID_QuerySignsReq, (s, req) => s.Send(MsgID.MsgID_QuerySignsAck, new QuerySignsAck
            {
                signdays = s.Account == null ? 0 : Signs(s.Account), signtoday = s.Account != null && SignedToday(s.Account.Info),
            }));
            server.On<UserSignReq>(MsgID.MsgID_UserSignReq, Sign);
            server.On<QueryTaskInfoReq>(MsgID.MsgID_QueryTaskInfoReq, QueryTasks);
            server.On<TakeTaskAwardReq>(MsgID.MsgID_TakeTaskAwardReq, TakeTaskAward);
            server.On<QueryShareCountReq>(MsgID.MsgID_QueryShareCountReq, (s, req) => s.Send(MsgID.MsgID_QueryShareCountAck, new QueryShareCountAck
            {
                result = s.Account == null ? 1 : 0,
                left_share_sng_result = SharesLeft(s, UserShareReq.ShareType.ShareType_SNG_Result),
                left_share_game_result = SharesLeft(s, UserShareReq.ShareType.ShareType_Game_Result),
                left_share_user_info = SharesLeft(s, UserShareReq.ShareType.ShareType_User_Info),
                left_share_headsup_result = SharesLeft(s, UserShareReq.ShareType.ShareType_HeadsUp_Result),
            }));
            server.On<UserShareReq>(MsgID.MsgID_UserShareReq, Share);
            server.On<QueryShowGirlIDReq>(MsgID.MsgID_QueryShowGirlIDReq, (s, req) => s.Send(MsgID.MsgID_QueryShowGirlIDAck, GirlList()));
            server.On<QueryShowGirlVideoReq>(MsgID.MsgID_QueryShowGirlVideoReq, GirlVideos);
        }

        Locker Of(Account a)
        {
            if (!lockers.TryGetValue(a, out Locker l)) lockers[a] = l = new Locker();
            return l;
        }

        static bool SignedToday(UserInfo u)
        {
            return u.lastsigntime > 0 && DateTimeOffset.FromUnixTimeSeconds(u.lastsigntime).LocalDateTime.Date == DateTime.Today;
        }

        // Adds what an award gives; returns the award with the new totals.
        static UserSignAck.AwardSyncInfo Give(Account a, long coin, int diamond, int ticket, int exp)
        {
            UserInfo u = a.Info;
            u.currencydata.coin += coin;
            u.currencydata.diamond += diamond;
            u.currencydata.ticket += ticket;
            u.gamedata.exp += exp;
            return new UserSignAck.AwardSyncInfo
            {
                coin = u.currencydata.coin, awardcoin = coin, diamond = (int)u.currencydata.diamond, awardiamond = diamond,
                ticket = u.currencydata.ticket, awardticket = ticket, exps = u.gamedata.exp, awardexps = exp,
            };
        }

        // Levels the player up past each level's exp and tells the client; called after the award's reply.
        static void LevelUp(Account a)
        {
            UserInfo.GameData g = a.Info.gamedata;
            if (g.exp < g.nextlevelexp) return;
            while (g.exp >= g.nextlevelexp) g.nextlevelexp += 100 * ++g.level;
            a.Session?.Send(MsgID.MsgID_UserLevelUpNtf, new UserLevelUpNtf { level = g.level, exp = g.exp, nextlevelexp = g.nextlevelexp });
        }

        // ---- Mail (J47)

        // Puts a mail in the player's box and tells the client if the player is online.
        internal void SendMail(Account a, string title, string content, long coins, long diamonds, long tickets)
        {
            var mail = new MailAck.Mail
            {
                header = new MailAck.Mailhead { ID = ++lastMailId, from = "System", title = title, time = DateTime.Now.ToString("yyyy-MM-dd HH:mm") },
                content = content,
                attachments = coins > 0 || diamonds > 0 || tickets > 0 ? new MailAck.Attachments { coins = coins, diamond = diamonds, ticket = tickets } : null,
            };
            Of(a).Mails.Add(mail);
            a.Info.maildata.newmail = NewMail(a);
            a.Session?.Send(MsgID.MsgID_NewmailNtf, new NewmailNtf { num = a.Info.maildata.newmail, newmail = mail.header });
        }

        int NewMail(Account a)
        {
            return Of(a).Mails.Count(m => !m.header.isRead);
        }

        MaillistAck MailList(Session s)
        {
            var ack = new MaillistAck { result = s.Account == null ? 1 : 0 };
            if (s.Account != null) ack.mailhead.AddRange(Of(s.Account).Mails.Select(m => m.header));
            return ack;
        }

        MailAck.Mail FindMail(Session s, long id)
        {
            return s.Account == null ? null : Of(s.Account).Mails.Find(m => m.header.ID == id);
        }

        // Reading marks a mail without attachments read; one with attachments is read once they are taken.
        void ReadMail(Session s, MailReq req)
        {
            MailAck.Mail mail = FindMail(s, req.ID);
            if (mail != null && mail.attachments == null)
            {
                mail.header.isRead = true;
                s.Account.Info.maildata.newmail = NewMail(s.Account);
            }
            s.Send(MsgID.MsgID_MailAck, new MailAck { result = mail == null ? 1 : 0, mail = mail });
        }

        void TakeAttachments(Session s, MailGetAttachmentsReq req)
        {
            var ack = new MailGetAttachmentsAck { ID = req.ID };
            MailAck.Mail mail = FindMail(s, req.ID);
            if (mail?.attachments == null || mail.attachments.isdraw) ack.result = 1;
            else
            {
                MailAck.Attachments at = mail.attachments;
                at.isdraw = mail.header.isRead = true;
                s.Account.Info.maildata.newmail = NewMail(s.Account);
                ack.award = Give(s.Account, at.coins, (int)at.diamond, (int)at.ticket, (int)at.exps);
            }
            s.Send(MsgID.MsgID_MailGetAttachmentsAck, ack);
            if (ack.result == 0) LevelUp(s.Account);
        }

        // Old mail is mail that is read, with nothing left to take.
        void ClearOldMail(Session s, ClearOldMailReq req)
        {
            if (s.Account != null) Of(s.Account).Mails.RemoveAll(m => m.header.isRead && (m.attachments == null || m.attachments.isdraw));
            MaillistAck list = MailList(s);
            s.Send(MsgID.MsgID_ClearOldMailAck, new ClearOldMailAck { result = list.result, maillist = list });
        }

        // ---- Ranks (J48): every known player, by the list's value, the earlier player first on a tie.

        static long? RankValue(UserInfo u, int type)
        {
            UserInfo.RankListData r = u.ranklistdata ?? new UserInfo.RankListData();
            switch (type)
            {
                case (int)GetRankListReq.Type.EXP: return u.gamedata.exp;
                case (int)GetRankListReq.Type.COIN: return u.currencydata.coin;
                case (int)GetRankListReq.Type.BUYDIAMOND: return r.thisweekbuydiamond;
                case (int)GetRankListReq.Type.SNG: return r.thisweeksngpoint;
                case (int)GetRankListReq.Type.MTT: return r.thisweekmttpoint;
                case (int)GetRankListReq.Type.LAST_WEEK_EXP: return r.exp;
                case (int)GetRankListReq.Type.LAST_WEEK_COIN: return r.coins;
                case (int)GetRankListReq.Type.LAST_WEEK_BUYDIAMOND: return r.lastweekbuydiamond;
                case (int)GetRankListReq.Type.LAST_WEEK_SNG: return r.lastweeksngpoint;
                case (int)GetRankListReq.Type.LAST_WEEK_MTT: return r.lastweekmttpoint;
                default: return null;
            }
        }

        List<UserInfo> Ranked(int type)
        {
            return server.State.Accounts.Where(a => a.Info != null).Select(a => a.Info)
                .OrderByDescending(u => RankValue(u, type).Value).ThenBy(u => u.userid).ToList();
        }

        internal void RankList(Session s, GetRankListReq req)
        {
            var ack = new GetRankListAck { type = req.type, beginpos = req.beginpos };
            if (RankValue(State.Blank(), req.type) == null) ack.result = (int)GetRankListAck.Result.INVALID_TYPE;
            else if (req.beginpos < 1) ack.result = (int)GetRankListAck.Result.INVALID_BEGINPOS;
            else
            {
                List<UserInfo> ranked = Ranked(req.type);
                ack.totalitem = ranked.Count;
                for (int i = req.beginpos - 1; i < ranked.Count && i < req.beginpos - 1 + req.count; i++)
                    ack.items.Add(new GetRankListAck.RankItem
                    {
                        rank = i + 1, userid = ranked[i].userid, value = RankValue(ranked[i], req.type).Value, level = ranked[i].gamedata.level,
                        vip = ranked[i].vipdata.vip, displayname = ranked[i].displayname, ismale = ranked[i].ismale,
                    });
                UserInfo me = s.Account?.Info;
                ack.myrank = new GetRankListAck.MyRank { rank = me == null ? -1 : ranked.IndexOf(me) + 1, value = me == null ? 0 : RankValue(me, req.type).Value };
            }
            s.Send(MsgID.MsgID_GetRankListAck, ack);
        }

        // The player's looks for the 3D role, or (USER_DATA) the player's data for the info panel.
        void RankUser(Session s, GetRankListUserInfoReq req)
        {
            UserInfo u = server.State.Accounts.Find(a => a.Info?.userid == req.userid)?.Info;
            var ack = new GetRankListUserInfoAck { result = u == null ? 1 : 0, ranklisttype = req.ranklisttype, pos = req.pos };
            if (u != null && req.type == GetRankListUserInfoReq.Type.USER_IMAGE) ack.imagedata = u.imagedata;
            else if (u != null) ack.playerinfo = AccountJobs.PlayerInfoOf(u);
            s.Send(MsgID.MsgID_GetRankListUserInfoAck, ack);
        }

        // ---- Daily sign-in (J49): the n-th day in a row gives the n-th award of the sign config.

        int Signs(Account a)
        {
            DateTime last = DateTimeOffset.FromUnixTimeSeconds(a.Info.lastsigntime).LocalDateTime.Date;
            return a.Info.lastsigntime > 0 && last >= DateTime.Today.AddDays(-1) && (Of(a).SignDays < 7 || last == DateTime.Today) ? Of(a).SignDays : 0;
        }

        void Sign(Session s, UserSignReq req)
        {
            var ack = new UserSignAck();
            Account a = s.Account;
            if (a == null || SignedToday(a.Info)) ack.result = 1;
            else
            {
                Locker l = Of(a);
                l.SignDays = Signs(a) + 1;
                a.Info.lastsigntime = DateTimeOffset.Now.ToUnixTimeSeconds();
                string[] reward = ((string)signs[l.SignDays - 1].Attribute("Reward")).Split(' ');
                int n = int.Parse(reward[0]);
                long coin = reward[1].StartsWith("coin") ? n : 0;
                int diamond = reward[1].StartsWith("diamond") ? n : 0, ticket = reward[1].StartsWith("ticket") ? n : 0;
                ack.signaward = Give(a, coin, diamond, ticket, 0);
            }
            s.Send(MsgID.MsgID_UserSignAck, ack);
        }

        // ---- Tasks (J50): the task config's tasks with the player's progress.

        // Moves a task on (as play does) and tells the client when it is done.
        internal void AddTaskProgress(Account a, int taskId, int by)
        {
            XElement task = tasks.Find(t => (int)t.Attribute("Id") == taskId);
            if (task == null) return;
            Locker l = Of(a);
            int goal = (int)task.Attribute("Goal"), before = l.TaskProgress.TryGetValue(taskId, out int p) ? p : 0;
            l.TaskProgress[taskId] = Math.Min(goal, before + by);
            if (before < goal && l.TaskProgress[taskId] == goal) a.Session?.Send(MsgID.MsgID_TaskCompletedNtf, new TaskCompletedNtf { tasks = { taskId } });
        }

        // A hand played at a table moves on the tasks the config words "Play N hands…", and those of "Win N hands…" when won.
        internal void HandPlayed(Account a, bool won)
        {
            foreach (XElement t in tasks.Where(t => Regex.IsMatch((string)t.Attribute("TaskDetail"), won ? @"^(Play|Win) \d+ hands" : @"^Play \d+ hands")))
                AddTaskProgress(a, (int)t.Attribute("Id"), 1);
        }

        static List<TaskAward> Awards(XElement task)
        {
            return ((string)task.Attribute("Reward")).Split('|').Select(r => r.Split('-'))
                .Select(r => new TaskAward { type = (TaskAward.TaskAwardObjType)int.Parse(r[0]), count = long.Parse(r[1]) }).ToList();
        }

        void QueryTasks(Session s, QueryTaskInfoReq req)
        {
            var ack = new QueryTaskInfoAck { type = req.type };
            if (s.Account == null) ack.result = (int)QueryTaskInfoAck.Result.FAILED;
            else
                foreach (XElement t in tasks.Where(t => (int)t.Attribute("TaskType") == (int)req.type))
                {
                    int id = (int)t.Attribute("Id");
                    var task = new QueryTaskInfoAck.Task
                    {
                        taskid = id, goal = (int)t.Attribute("Goal"), hastakeaward = Of(s.Account).TasksTaken.Contains(id),
                        progress = Of(s.Account).TaskProgress.TryGetValue(id, out int p) ? p : 0,
                    };
                    task.awards.AddRange(Awards(t));
                    ack.tasks.Add(task);
                }
            s.Send(MsgID.MsgID_QueryTaskInfoAck, ack);
        }

        void TakeTaskAward(Session s, TakeTaskAwardReq req)
        {
            var ack = new TakeTaskAwardAck { taskid = req.taskid };
            XElement task = tasks.Find(t => (int)t.Attribute("Id") == req.taskid);
            Locker l = s.Account == null ? null : Of(s.Account);
            if (l == null) ack.result = (int)TakeTaskAwardAck.Result.FAILED;
            else if (task == null) ack.result = (int)TakeTaskAwardAck.Result.INVALID_TASK_ID;
            else if (l.TasksTaken.Contains(req.taskid)) ack.result = (int)TakeTaskAwardAck.Result.AWARD_HAS_TAKED;
            else if ((l.TaskProgress.TryGetValue(req.taskid, out int p) ? p : 0) < (int)task.Attribute("Goal"))
                ack.result = (int)TakeTaskAwardAck.Result.TASK_NOT_COMPLETED;
            else
            {
                l.TasksTaken.Add(req.taskid);
                ack.awards.AddRange(Awards(task));
            }
            s.Send(MsgID.MsgID_TakeTaskAwardAck, ack);
            if (ack.result != 0) return;
            long Sum(TaskAward.TaskAwardObjType type) => ack.awards.Where(w => w.type == type).Sum(w => w.count);
            Give(s.Account, Sum(TaskAward.TaskAwardObjType.COIN), (int)Sum(TaskAward.TaskAwardObjType.DIAMOND),
                (int)Sum(TaskAward.TaskAwardObjType.TICKET), (int)Sum(TaskAward.TaskAwardObjType.EXP));
            LevelUp(s.Account);
        }

        // ---- Shares (J51): the first share of each kind that the count query names gives diamonds.

        int SharesLeft(Session s, UserShareReq.ShareType type)
        {
            bool named = type != UserShareReq.ShareType.ShareType_Null && Enum.IsDefined(typeof(UserShareReq.ShareType), type);
            return s.Account == null || !named || Of(s.Account).Shared.Contains(type) ? 0 : 1;
        }

        void Share(Session s, UserShareReq req)
        {
            var ack = new UserShareAck { result = s.Account == null ? 1 : 0, type = req.type, channel = req.channel };
            if (s.Account != null)
            {
                bool rewarded = SharesLeft(s, req.type) > 0 && Of(s.Account).Shared.Add(req.type);
                if (rewarded) Give(s.Account, 0, ShareDiamonds, 0, 0);
                ack.left_sharecount = SharesLeft(s, req.type);
                ack.awarddiamond = rewarded ? ShareDiamonds : 0;
                ack.totaldiamond = (int)s.Account.Info.currencydata.diamond;
            }
            s.Send(MsgID.MsgID_UserShareAck, ack);
        }

        // ---- Show girls (J52): their pictures come from the update site.

        QueryShowGirlIDAck GirlList()
        {
            string site = $"http://127.0.0.1:{server.HttpPort}/showgirl/";
            var ack = new QueryShowGirlIDAck();
            foreach (ShowGirl g in Girls)
                ack.girls.Add(new QueryShowGirlIDAck.GirlData
                {
                    girl_id = g.Id, name = g.Name, age = g.Age, nationality = g.Nationality, description = g.Description,
                    photo_url = site + $"girl_{g.Id}.png", nb_videos = g.Videos.Length, share_photo_url = site + $"girl_{g.Id}_share.png",
                    sitting_photo_url = site + $"girl_{g.Id}_sitting.png",
                    albums_url = { site + $"girl_{g.Id}_album1.png", site + $"girl_{g.Id}_album2.png" },
                });
            return ack;
        }

        void GirlVideos(Session s, QueryShowGirlVideoReq req)
        {
            ShowGirl g = Girls.Find(x => x.Id == req.girl_id);
            var ack = new QueryShowGirlVideoAck { result = g == null || s.Account == null ? 1 : 0, girl_id = req.girl_id };
            if (ack.result == 0)
            {
                ack.unlock_video_count = Math.Min(g.Videos.Length, FreeVideos);
                for (int i = req.video_begin_index; i < g.Videos.Length && i < req.video_begin_index + req.video_count; i++)
                    ack.videoes.Add(new QueryShowGirlVideoAck.VideoData
                    {
                        video_id = g.Id * 100 + i + 1, video_name = g.Videos[i],
                        video_url = $"http://127.0.0.1:{server.HttpPort}/showgirl/video_{g.Id}_{i + 1}.mp4",
                        preview_img = $"http://127.0.0.1:{server.HttpPort}/showgirl/video_{g.Id}_{i + 1}.png",
                    });
            }
            s.Send(MsgID.MsgID_QueryShowGirlVideoAck, ack);
        }
    }
}
