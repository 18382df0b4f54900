/*
 * Feeds world-chat batches to StaticChatCtrl.RefreshChatList and checks the shared worldChatList
 * it keeps: entries are ordered by send time, repeats are dropped and only the newest 30 are kept.
 */
using System.Collections.Generic;
using Chat;
using Com.Cyvenex.H1.Communication;
using Xunit;

namespace Tests.Services
{
    public class ChatTests
    {
        static ChatListItem Msg(long time, long pid)
        {
            return new ChatListItem { sendTime = time, sendPid = pid };
        }

        [Fact]
        public void ChatList_MergesBySendTimeAndSenderAndKeepsNewest30()
        {
            StaticChatCtrl.worldChatList.Clear();
            StaticChatCtrl.RefreshChatList(ChatType.CHAT_WORLD, new List<ChatListItem> { Msg(5, 1), Msg(3, 1) });
            StaticChatCtrl.RefreshChatList(ChatType.CHAT_WORLD, new List<ChatListItem> { Msg(5, 1), Msg(5, 2), Msg(4, 1) });
            // Msg(5,1) repeats and is dropped while Msg(5,2) stays, so an entry only counts as a
            // duplicate when both time and sender match.
            Assert.Equal(new long[] { 3, 4, 5, 5 }, StaticChatCtrl.worldChatList.ConvertAll(m => m.sendTime).ToArray());
            List<ChatListItem> many = new List<ChatListItem>();
            for (int i = 100; i < 140; i++)
            {
                many.Add(Msg(i, 9));
            }
            StaticChatCtrl.RefreshChatList(ChatType.CHAT_WORLD, many);
            Assert.Equal(30, StaticChatCtrl.worldChatList.Count);
            // The four earlier entries plus 40 new ones make 44; keeping the newest 30 leaves
            // times 110 through 139, so 110 comes first.
            Assert.Equal(110, StaticChatCtrl.worldChatList[0].sendTime);
        }
    }
}
