/*
 * Holds chat state shared across screens in static fields: HTTP managers, the server URL,
 * per-channel message lists, selected channel types, the private target and the world send
 * counter. InitChatNet must run after serverUrl is set; with an empty URL both managers stay null.
 * Incoming message batches go through RefreshChatList, which merges them into their channel's
 * list, keeps it ordered by send time and trims it to the newest 30. BeginSend, CouldSend and
 * SendOver form a send throttle. SendFaildRes decides whether a channel may send before
 * ChatSharePVP opens the share box.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using NetWork.Layer;

namespace Chat
{
    public static class StaticChatCtrl
    {
        public static HTTPManager comingNetMgr;
        public static HTTPManager giveUpNetMgr;

        public static string serverUrl;

        public static List<Com.Cyvenex.H1.Communication.ChatListItem> worldChatList = new List<Com.Cyvenex.H1.Communication.ChatListItem>();
        public static List<Com.Cyvenex.H1.Communication.ChatListItem> groupChatList = new List<Com.Cyvenex.H1.Communication.ChatListItem>();
        public static List<Com.Cyvenex.H1.Communication.ChatListItem> privateChatList = new List<Com.Cyvenex.H1.Communication.ChatListItem>();

        public static ChatType nextChatType;
        public static ChatType playerOpendChatType;
        public static ChatType playerSendChatType;  // 玩家选择聊天分页
        public static ChatType sharePVPChatType;    // 战斗分享
        public static ChatType lastChatType;

        public static string privateName;
        public static long privatePid;
        /// <summary>
        /// Starts at -1, and SendFaildRes refuses private sends for as long as it stays -1.
        /// </summary>
        public static long chatCorp = -1;

        /// <summary>
        /// Compared against 10 here, in ChatPage.UpdateWorldInput and in ChatSharePVPBox.
        /// ChatSharePVPBox.ShareDone raises it after each successful world share.
        /// </summary>
        public static int sendToWorldTimes = 0;
        public static int oldTimes = 0;

        public static void InitChatNet()
        {
            if (!string.IsNullOrEmpty(serverUrl))
            {
                comingNetMgr = new HTTPManager();
                giveUpNetMgr = new HTTPManager();

                comingNetMgr.SetServerUrl(serverUrl);
                giveUpNetMgr.SetServerUrl(serverUrl);
            }
        }
        /// <summary>
        /// Chat types with no matching case are ignored, but the received count is still logged.
        /// </summary>
        public static void RefreshChatList(ChatType chatType, List<Com.Cyvenex.H1.Communication.ChatListItem> inList)
        {
            switch (chatType)
            {
                case ChatType.CHAT_WORLD:
                    _refreshChatList(inList, worldChatList);
                    break;
                case ChatType.CHAT_GROUP:
                    _refreshChatList(inList, groupChatList);
                    break;
                case ChatType.CHAT_PRIVATE:
                    _refreshChatList(inList, privateChatList);
                    break;
                default:
                    break;
            }

            Debug.Log("Receive num is: " + inList.Count);
        }

        static void _refreshChatList(List<Com.Cyvenex.H1.Communication.ChatListItem> inList, List<Com.Cyvenex.H1.Communication.ChatListItem> currentList)
        {
            if (currentList == null)
            {
                currentList = new List<Com.Cyvenex.H1.Communication.ChatListItem>();
            }

            // An empty list takes the whole batch as is. Otherwise, each incoming item is dropped
            // if an item with the same sendTime and sendPid is already held.
            if (currentList.Count <= 0)
            {
                foreach (Com.Cyvenex.H1.Communication.ChatListItem item in inList)
                {
                    currentList.Add(item);
                }
            }
            else
            {
                foreach (Com.Cyvenex.H1.Communication.ChatListItem item in inList)
                {
                    bool isProped = false;
                    foreach (Com.Cyvenex.H1.Communication.ChatListItem currentItem in currentList)
                    {
                        if (currentItem.sendTime == item.sendTime && currentItem.sendPid == item.sendPid)
                        {
                            isProped = true;
                            break;
                        }
                    }

                    if (!isProped)
                    {
                        currentList.Add(item);
                    }
                }
            }
            // Sorts oldest first, then removes items from the front so only the 30 newest stay.
            // For example, a list of 34 items loses its first 4.
            currentList.Sort(SortChatListItem);
            if (currentList.Count > 30)
            {
                currentList.RemoveRange(0, currentList.Count - 30);
            }
        }

        static int SortChatListItem(Com.Cyvenex.H1.Communication.ChatListItem a, Com.Cyvenex.H1.Communication.ChatListItem b)
        {
            // Orders ascending by sendTime. Items with equal times have no guaranteed order,
            // because List.Sort is not stable.
            return a.sendTime.CompareTo(b.sendTime);
        }

        #region 发送副本


        // 发送开始时间
        public static DateTime oldUpTime = new DateTime(2000, 1, 1);
        /// <summary>
        /// Set by BeginSend and cleared by SendOver. While it is set, CouldSend returns false
        /// however much time has passed.
        /// </summary>
        static bool isUpLoad = false;

        // 可否发送
        public static bool isCouldSend = false;

        public static void BeginSend()
        {
            oldUpTime = DateTime.Now;
            isUpLoad = true;
        }

        public static bool CouldSend()
        {
            // Requires 10 seconds since the last BeginSend, or 3 seconds on platforms 61 and 62.
            // Because oldUpTime starts far in the past, the first check passes on time.
            TimeSpan th = DateTime.Now - oldUpTime;
            double time = 10;
            if( SDKTools.PlatformID == 61 || SDKTools.PlatformID == 62)
            {
                time = 3;
            }

            return th.TotalSeconds >= time && !isUpLoad;
        }

        public static void SendOver()
        {
            isUpLoad = false;
        }

        #endregion


        /// <summary>
        /// Returns a localized refusal text, or an empty string when the send may go ahead. World
        /// sends stop after 10 unless the VIP level is 5 or more, group sends need an open team
        /// room, and private sends need chatCorp to be set.
        /// </summary>
        public static string SendFaildRes(ChatType chatType)
        {
            switch (chatType)
            {
                case ChatType.CHAT_WORLD:
                    if (sendToWorldTimes >= 10 && StaticData.m_curRole.VipLevel < 5)
                    {
                        return LanguageTools.GetText(2710);
                    }
                    break;
                case ChatType.CHAT_GROUP:
                    if (!StaticData.m_curTeam.IsOpenRoom)
                    {
                        return LanguageTools.GetText(2708);
                    }
                    break;
                case ChatType.CHAT_PRIVATE:
                    if (chatCorp == -1)
                    {
                        return LanguageTools.GetText(2709);
                    }
                    break;
                default:
                    return string.Empty;
            }

            return string.Empty;
        }

        public static void ChatSharePVP(ChatType chatType, string nameBoard, long pvpId)
        {
            // Stored before the check because ChatSharePVPBox.Share reads this static field, not
            // the chat type passed to the box.
            sharePVPChatType = chatType;
            string errorContent = SendFaildRes(sharePVPChatType);
            if (!string.IsNullOrEmpty(errorContent))
            {
                BoxManager.CreateMsgBox(errorContent);
                return;
            }
            BoxManager.CreateChatSharePVP(chatType, nameBoard, pvpId);
        }



    }
}
