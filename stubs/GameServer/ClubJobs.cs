// Stand-in for the game server: the clubs (J27-J33): the list and search, creating one with a club card, applying and the
// managers' answers, my club and its daily sign-in, editing, quitting, dismissing, the members with their duties and
// kicking. A member's own club is on its UserInfo.clubdata, as the login sends it.
using System;
using System.Collections.Generic;
using System.Linq;
using club;
using common;
using MsgID = club.MsgID;

namespace GameServer
{
    // A member or an applicant of a club, since the day it joined or applied.
    class ClubMember
    {
        public Account Account;
        public string Since;
    }

    // A club; other jobs (the custom rooms' invitations) read its members here.
    class Club
    {
        public ClubData Data;
        public readonly List<ClubMember> Members = new List<ClubMember>();      // the master first
        public readonly List<ClubMember> Applicants = new List<ClubMember>();   // waiting for a master's answer

        public ClubData Shown()
        {
            Data.membercount = Members.Count;
            return Data;
        }
    }

    class ClubJobs
    {
        // The item config's club card ("Needed to create a club"); the sign-in's coins; results OK and FAILED.
        const int ClubCard = 6, MaxMembers = 50, SignCoins = 1000, Ok = 0, Failed = 1;

        internal readonly List<Club> Clubs = new List<Club>();
        readonly Dictionary<Account, DateTime> signedOn = new Dictionary<Account, DateTime>();
        int lastClubId;

        public ClubJobs(Server server)
        {
            server.On<GetClubListReq>(MsgID.MsgID_GetClubListReq, List);
            server.On<SearchClubReq>(MsgID.MsgID_SearchClubReq, Search);
            server.On<CreateClubReq>(MsgID.MsgID_CreateClubReq, Create);
            server.On<ApplyJoinClubReq>(MsgID.MsgID_ApplyJoinClubReq, Apply);
            server.On<GetMyClubReq>(MsgID.MsgID_GetMyClubReq, MyClub);
            server.On<ClubSignReq>(MsgID.MsgID_ClubSignReq, Sign);
            server.On<ModifyClubInfoReq>(MsgID.MsgID_ModifyClubInfoReq, Modify);
            server.On<QuitClubReq>(MsgID.MsgID_QuitClubReq, Quit);
            server.On<DismissClubReq>(MsgID.MsgID_DismissClubReq, Dismiss);
            server.On<GetClubMemberListReq>(MsgID.MsgID_GetClubMemberListReq, MemberList);
            server.On<GetClubMemberInfoReq>(MsgID.MsgID_GetClubMemberInfoReq, (s, req) =>
            {
                UserInfo u = ClubOf(s.Account)?.Members.Find(m => m.Account.Info.userid == req.userid)?.Account.Info;
                s.Send(MsgID.MsgID_GetClubMemberInfoAck, new GetClubMemberInfoAck
                {
                    result = u == null ? Failed : Ok, playerinfo = u == null ? null : AccountJobs.PlayerInfoOf(u),
                });
            });
            server.On<KickoutClubMemberReq>(MsgID.MsgID_KickoutClubMemberReq, Kick);
            server.On<GetApplicationListReq>(MsgID.MsgID_GetApplicationListReq, (s, req) =>
            {
                Club c = Managed(s.Account);
                var ack = new GetApplicationListAck { result = c == null || c.Data.id != req.clubid ? Failed : Ok };
                if (ack.result == Ok) ack.users.AddRange(c.Applicants.Select(a => UserOf(a, ApplyStatus.NORMAL)));
                s.Send(MsgID.MsgID_GetApplicationListAck, ack);
            });
            server.On<GetApplicationUserInfoReq>(MsgID.MsgID_GetApplicationUserInfoReq, (s, req) =>
            {
                UserInfo u = Applicant(s.Account, req.userid)?.Account.Info;
                s.Send(MsgID.MsgID_GetApplicationUserInfoAck, new GetApplicationUserInfoAck
                {
                    result = u == null ? Failed : Ok, playerinfo = u == null ? null : AccountJobs.PlayerInfoOf(u),
                });
            });
            server.On<AcceptClubMemberReq>(MsgID.MsgID_AcceptClubMemberReq, Accept);
            server.On<RefuseClubMemberReq>(MsgID.MsgID_RefuseClubMemberReq, (s, req) =>
            {
                ClubMember a = Applicant(s.Account, req.userid);
                if (a != null) Managed(s.Account).Applicants.Remove(a);
                s.Send(MsgID.MsgID_RefuseClubMemberAck, new RefuseClubMemberAck());
            });
        }

        // The club the account is a member of, or null.
        internal Club ClubOf(Account a)
        {
            return Clubs.Find(c => c.Members.Exists(m => m.Account == a));
        }

        // The account's club if it is its master or vice master.
        Club Managed(Account a)
        {
            int duty = a?.Info?.clubdata?.duty ?? 0;
            return duty == (int)Duty.MASTER || duty == (int)Duty.VICE_MASTER ? ClubOf(a) : null;
        }

        ClubMember Applicant(Account manager, int userid)
        {
            return Managed(manager)?.Applicants.Find(a => a.Account.Info.userid == userid);
        }

        static string Today() { return DateTime.Today.ToString("yyyy-MM-dd"); }

        static ClubUserInfo UserOf(ClubMember m, ApplyStatus status)
        {
            UserInfo u = m.Account.Info;
            return new ClubUserInfo
            {
                userid = u.userid, displayname = u.displayname, vip = u.vipdata.vip, level = u.gamedata.level, duty = u.clubdata?.duty ?? 0,
                jointime = m.Since, applystatus = (int)status, online_status = m.Account.Session == null ? 0 : 1,
            };
        }

        static void Tell<T>(IEnumerable<ClubMember> members, MsgID id, T msg)
        {
            foreach (ClubMember m in members.ToList()) m.Account.Session?.Send(id, msg);
        }

        void Join(Club c, Account a, Duty duty)
        {
            c.Members.Add(new ClubMember { Account = a, Since = Today() });
            a.Info.clubdata = new UserInfo.ClubData { id = c.Data.id, name = c.Data.name, image = c.Data.image, duty = (int)duty };
            Clubs.ForEach(other => other.Applicants.RemoveAll(m => m.Account == a));
        }

        static void Leave(Club c, Account a)
        {
            c.Members.RemoveAll(m => m.Account == a);
            a.Info.clubdata = null;
        }

        // beginpos counts from 1.
        void List(Session s, GetClubListReq req)
        {
            var ack = new GetClubListAck { beginpos = req.beginpos, totalclub = Clubs.Count };
            if (req.beginpos < 1) ack.result = (int)GetClubListAck.Result.INVALID_BEGINPOS;
            else if (req.count < 1) ack.result = (int)GetClubListAck.Result.INVALID_COUNT;
            else ack.clubs.AddRange(Clubs.Skip(req.beginpos - 1).Take(req.count).Select(c => c.Shown()));
            foreach (Club c in Clubs.Where(c => c.Applicants.Exists(a => a.Account == s.Account)))
                ack.userclubs.Add(new GetClubListAck.UserClub { clubid = c.Data.id, apply = true });
            s.Send(MsgID.MsgID_GetClubListAck, ack);
        }

        void Search(Session s, SearchClubReq req)
        {
            var ack = new SearchClubAck { name = req.name ?? "" };
            ack.clubs.AddRange(Clubs.Where(c => c.Data.name.Contains(ack.name, StringComparison.OrdinalIgnoreCase)).Select(c => c.Shown()));
            s.Send(MsgID.MsgID_SearchClubAck, ack);
        }

        // Creating takes a club card from the bag; the creator is the master.
        void Create(Session s, CreateClubReq req)
        {
            var ack = new CreateClubAck();
            UserInfo u = s.Account?.Info;
            string name = req.clubname ?? "";
            UserInfo.ItemData card = u?.packagedata.items.Find(i => i.itemid == ClubCard);
            if (u == null) ack.result = Failed;
            else if (ClubOf(s.Account) != null) ack.result = (int)CreateClubAck.Result.ALREADY_IN_CLUB;
            else if (name.Length < 1 || name.Length > 16) ack.result = (int)CreateClubAck.Result.INVALID_NAME;
            else if (Clubs.Exists(c => c.Data.name == name)) ack.result = (int)CreateClubAck.Result.DUPLICATE_NAME;
            else if (card == null) ack.result = (int)CreateClubAck.Result.NO_ITEM;
            else
            {
                if (--card.count == 0) u.packagedata.items.Remove(card);
                var c = new Club
                {
                    Data = new ClubData
                    {
                        id = ++lastClubId, name = name, image = req.clubimage, createtime = Today(), mastername = u.displayname, maxmember = MaxMembers,
                    },
                };
                Clubs.Add(c);
                Join(c, s.Account, Duty.MASTER);
                ack.club = c.Shown();
            }
            s.Send(MsgID.MsgID_CreateClubAck, ack);
        }

        // An application waits for a master or vice master, who is told of it.
        void Apply(Session s, ApplyJoinClubReq req)
        {
            var ack = new ApplyJoinClubAck();
            Club c = Clubs.Find(x => x.Data.id == req.clubid);
            if (s.Account?.Info == null) ack.result = Failed;
            else if (c == null) ack.result = (int)ApplyJoinClubAck.Result.CLUB_NOT_EXIST;
            else if (ClubOf(s.Account) != null) ack.result = (int)ApplyJoinClubAck.Result.ALREADY_IN_CLUB;
            else if (c.Applicants.Exists(a => a.Account == s.Account)) ack.result = (int)ApplyJoinClubAck.Result.ALREADY_APPLY_TODAY;
            else if (c.Members.Count >= MaxMembers) ack.result = (int)ApplyJoinClubAck.Result.CLUB_IS_FULL;
            else
            {
                c.Applicants.Add(new ClubMember { Account = s.Account, Since = Today() });
                Tell(c.Members.Where(m => Managed(m.Account) == c), MsgID.MsgID_ApplyJoinClubNtf, new ApplyJoinClubNtf());
            }
            s.Send(MsgID.MsgID_ApplyJoinClubAck, ack);
        }

        bool SignedToday(Account a)
        {
            return signedOn.TryGetValue(a, out DateTime day) && day == DateTime.Today;
        }

        void MyClub(Session s, GetMyClubReq req)
        {
            Club c = ClubOf(s.Account);
            var ack = new GetMyClubAck { result = c == null ? (int)GetMyClubAck.Result.NOT_IN_CLUB : Ok };
            if (c != null)
                ack.club = new GetMyClubAck.MyClubData { club = c.Shown(), userclub = s.Account.Info.clubdata, alreadysigntoday = SignedToday(s.Account) };
            s.Send(MsgID.MsgID_GetMyClubAck, ack);
        }

        // A member signs in once a day for coins; the reply carries the award and the new totals.
        void Sign(Session s, ClubSignReq req)
        {
            var ack = new ClubSignAck();
            if (ClubOf(s.Account) == null || SignedToday(s.Account)) ack.result = Failed;
            else
            {
                signedOn[s.Account] = DateTime.Today;
                UserInfo u = s.Account.Info;
                u.currencydata.coin += SignCoins;
                ack.award = new ClubSignAck.AwardItem { coin = SignCoins };
                ack.total = new ClubSignAck.AwardItem
                {
                    coin = u.currencydata.coin, diamond = u.currencydata.diamond, exp = u.gamedata.exp, ticket = u.currencydata.ticket,
                };
            }
            s.Send(MsgID.MsgID_ClubSignAck, ack);
        }

        void Modify(Session s, ModifyClubInfoReq req)
        {
            var ack = new ModifyClubInfoAck();
            Club c = Managed(s.Account);
            if (c == null || c.Data.id != req.clubid) ack.result = Failed;
            else
            {
                ack.clubimage = c.Data.image = req.clubimage;
                ack.bulltin = c.Data.bulletin = req.bulltin ?? "";
                c.Members.ForEach(m => m.Account.Info.clubdata.image = req.clubimage);
            }
            s.Send(MsgID.MsgID_ModifyClubInfoAck, ack);
        }

        // Every member, the one who quits too, is told.
        void Quit(Session s, QuitClubReq req)
        {
            var ack = new QuitClubAck();
            Club c = ClubOf(s.Account);
            if (c == null || c.Data.id != req.clubid) ack.result = (int)QuitClubAck.Result.NOT_MEMBER;
            else if (s.Account.Info.clubdata.duty == (int)Duty.MASTER) ack.result = (int)QuitClubAck.Result.MASTER_CANNOT_QUIT;
            s.Send(MsgID.MsgID_QuitClubAck, ack);
            if (ack.result != Ok) return;
            Tell(c.Members, MsgID.MsgID_QuitClubNtf, new QuitClubNtf { userid = s.Account.Info.userid, displayname = s.Account.Info.displayname });
            Leave(c, s.Account);
        }

        // Only the master dismisses; the other members are told.
        void Dismiss(Session s, DismissClubReq req)
        {
            var ack = new DismissClubAck();
            Club c = Managed(s.Account);
            if (c == null || c.Data.id != req.clubid || s.Account.Info.clubdata.duty != (int)Duty.MASTER) ack.result = Failed;
            s.Send(MsgID.MsgID_DismissClubAck, ack);
            if (ack.result != Ok) return;
            Clubs.Remove(c);
            Tell(c.Members.Where(m => m.Account != s.Account), MsgID.MsgID_DismissClubNtf, new DismissClubNtf());
            c.Members.ForEach(m => m.Account.Info.clubdata = null);
        }

        // beginpos counts from 1.
        void MemberList(Session s, GetClubMemberListReq req)
        {
            Club c = Clubs.Find(x => x.Data.id == req.clubid);
            var ack = new GetClubMemberListAck { result = c == null ? Failed : Ok };
            if (c != null) ack.users.AddRange(c.Members.Skip(Math.Max(0, req.beginpos - 1)).Take(req.count).Select(m => UserOf(m, ApplyStatus.ACCEPT)));
            s.Send(MsgID.MsgID_GetClubMemberListAck, ack);
        }

        // A master or vice master kicks a member who is not the master; every member, the kicked one too, is told.
        void Kick(Session s, KickoutClubMemberReq req)
        {
            Club c = Managed(s.Account);
            ClubMember kicked = c == null || c.Data.id != req.clubid ? null : c.Members.Find(m => m.Account.Info.userid == req.userid);
            bool ok = kicked != null && kicked.Account.Info.clubdata.duty != (int)Duty.MASTER;
            s.Send(MsgID.MsgID_KickoutClubMemberAck, new KickoutClubMemberAck { result = ok ? Ok : Failed });
            if (!ok) return;
            Tell(c.Members, MsgID.MsgID_KickoutClubMemberNtf, new KickoutClubMemberNtf { userid = req.userid, displayname = kicked.Account.Info.displayname });
            Leave(c, kicked.Account);
        }

        // The applicant joins as a member; every member, the new one too, is told.
        void Accept(Session s, AcceptClubMemberReq req)
        {
            ClubMember a = Applicant(s.Account, req.userid);
            Club c = Managed(s.Account);
            s.Send(MsgID.MsgID_AcceptClubMemberAck, new AcceptClubMemberAck());
            if (a == null || c.Members.Count >= MaxMembers) return;
            Join(c, a.Account, Duty.MEMBER);
            Tell(c.Members, MsgID.MsgID_AcceptClubMemberNtf, new AcceptClubMemberNtf
            {
                clubid = c.Data.id, clubname = c.Data.name, userid = req.userid, displayname = a.Account.Info.displayname,
            });
        }
    }
}
