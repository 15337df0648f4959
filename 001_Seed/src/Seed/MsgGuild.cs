/*
 * Each guild action is a pair: a Send method starts the connecting indicator and sends a group 34
 * request, and a Response method updates GuildMgr, localUserData and the open frames, then ends
 * the indicator. The list request serves two screens. The static isRanking flag, set when the
 * request is sent, decides whether the reply goes to MsgMyGuild's ranking or to the guild screen.
 * Creating a guild ends by opening MyGuildFrame and requesting its contents, so the player lands
 * in the new guild.
 */
namespace Seed
{
    /// <summary>
    /// Send and receive handlers for joining a guild, message group 34: the guild list, the search
    /// by name, creating a guild and applying to one. The list also serves the strength ranking of
    /// MsgMyGuild.
    /// </summary>
    internal class MsgGuild
    {
        /// <summary>
        /// Set by FindGroupAll: the next list reply goes to the strength ranking instead of the
        /// guild screen.
        /// </summary>
        static bool isRanking = false;

        /// <summary>
        /// Copies the wire view field by field into the client's GuildInfo. Both the list reply and
        /// the name search use it, so they fill GuildMgr the same way.
        /// </summary>
        static GuildInfo ToGuildInfo(group.GroupView view)
        {
            GuildInfo info = new GuildInfo();
            info.group_id = view.group_id;
            info.name = view.name;
            info.level = view.level;
            info.member_number = view.member_number;
            info.member_max = view.member_max;
            info.notice = view.notice;
            info.already = view.already;
            return info;
        }

        /// <summary>
        /// isRanking is one shared flag, read when the next list reply arrives. If two list
        /// requests with different ranking values are in flight, both replies are routed by
        /// whichever was sent last.
        /// </summary>
        public static void FindGroupAll(int start, int lengh, bool ranking = false)
        {
            ConnectingFrame.StartConnect(string.Empty);
            Debuger.Log("FindGroupAll " + start + " , " + lengh);
            isRanking = ranking;
            group.FindGroupAll request = new group.FindGroupAll();
            request.opera_start = start;
            request.opera_lengh = lengh;
            byte[] bytes = SysUtil.GetByteFromProtoBuf(request);
            NetMsg msg = new NetMsg(SysUtil.MsgIdSplice(34, 15), bytes);
            App.game.netMgr.SendMsg(msg);
        }
        public static void FindGroupAllResponse(NetMsg msg)
        {
            group.FindGroupAllResponse response = SysUtil.DeserializeProtobuf<group.FindGroupAllResponse>(msg.Value);
            if (isRanking)
            {
                MsgMyGuild.ResponseFindGroupAll(response);
            }
            else
            {
                // A first page opens the guild screen with a fresh list; later pages are appended.
                if (GuildFrame.Instance == null)
                {
                    GuildMgr.Instance.ClearGuildList();
                    GuildFrame.Register(true);
                }
                foreach (group.GroupView view in response.groups)
                {
                    GuildMgr.Instance.AddGuild(ToGuildInfo(view));
                }
                // curGuildCount holds the size of this page only, not the running total in
                // GuildMgr. For example, a second page of 10 after 20 guilds sets it to 10 while
                // GuildMgr holds 30.
                GuildFrame.Instance.curGuildCount = response.groups.Count;
                GuildFrame.Instance.UpdateGuildList();
            }
            ConnectingFrame.EndConnect();
            Debuger.Log("FindGroupAllResponse " + response.groups.Count);
        }

        public static void FindGroupByName(string name)
        {
            ConnectingFrame.StartConnect(string.Empty);
            Debuger.Log("FindGroupByName " + name);
            group.FindGroupByName request = new group.FindGroupByName();
            request.name = name;
            byte[] bytes = SysUtil.GetByteFromProtoBuf(request);
            NetMsg msg = new NetMsg(SysUtil.MsgIdSplice(34, 17), bytes);
            App.game.netMgr.SendMsg(msg);
        }
        public static void FindGroupByNameResponse(NetMsg msg)
        {
            group.FindGroupByNameResponse response = SysUtil.DeserializeProtobuf<group.FindGroupByNameResponse>(msg.Value);
            // A missing result or a closed screen leaves curGuildInfo as it was, so the previous
            // search result stays.
            if (response.group != null && GuildFrame.Instance != null)
            {
                GuildMgr.Instance.curGuildInfo = ToGuildInfo(response.group);
                GuildFrame.Instance.UpdateCurGuildItem();
            }
            ConnectingFrame.EndConnect();
            Debuger.Log("FindGroupByNameResponse");
        }

        public static void CreateGroup(string name, int icon)
        {
            ConnectingFrame.StartConnect(string.Empty);
            Debuger.Log("CreateGroup " + name);
            group.CreateGroup request = new group.CreateGroup();
            request.name = name;
            request.icon = icon;
            byte[] bytes = SysUtil.GetByteFromProtoBuf(request);
            NetMsg msg = new NetMsg(SysUtil.MsgIdSplice(34, 0), bytes);
            App.game.netMgr.SendMsg(msg);
        }
        /// <summary>
        /// The creator becomes the guild's master, and the guild screen gives way to the player's
        /// own guild.
        /// </summary>
        public static void CreateGroupResponse(NetMsg msg)
        {
            group.CreateGroupResponse response = SysUtil.DeserializeProtobuf<group.CreateGroupResponse>(msg.Value);
            // The guild id, name and master position are stored first, so they already hold the
            // new guild when MyGuildFrame opens and the enter request is sent.
            App.game.localUserData.MyGuildId = (int)response.group_id;
            App.game.localUserData.myGuildName = response.name;
            App.game.localUserData.myGuildStatusId = (int)group.GroupPosition.MASTER;
            ConnectingFrame.EndConnect();
            if (GuildFrame.Instance != null)
            {
                // The join screen is closed through its own close handler before the player's
                // guild screen is opened and its contents requested.
                GuildFrame.Instance.Guild_Close(string.Empty);
            }
            MyGuildFrame.Register();
            App.game.guiMgr.ShowFrame("MyGuild");
            MsgMyGuild.SendEnterGroup();
            Debuger.Log("CreateGroupResponse " + response.group_id);
        }

        public static void SendApplyGroup(long id)
        {
            ConnectingFrame.StartConnect(string.Empty);
            Debuger.Log("SendApplyGroup " + id);
            group.ApplyGroup request = new group.ApplyGroup();
            request.group_id = id;
            byte[] bytes = SysUtil.GetByteFromProtoBuf(request);
            NetMsg msg = new NetMsg(SysUtil.MsgIdSplice(34, 4), bytes);
            App.game.netMgr.SendMsg(msg);
        }
        /// <summary>
        /// Marks the guild in GuildMgr.CurGuildID as applied to, in the list and in the search
        /// result.
        /// </summary>
        public static void ApplyGroupResponse(NetMsg msg)
        {
            // The reply body is not read; which guild changed comes from state GuildMgr already
            // holds from before the request.
            GuildMgr.Instance.UpdateGuildState();
            if (GuildFrame.Instance != null)
            {
                GuildFrame.Instance.UpdateGuildState();
                GuildFrame.Instance.UpdateCurGuildState();
            }
            ConnectingFrame.EndConnect();
            Debuger.Log("ApplyGroupResponse");
        }
    }
}
