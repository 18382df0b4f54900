/*
 * Runs the chat panel on a ChatPage and keeps its shared state on StaticChatCtrl. The constructor
 * creates the network managers if none exist yet and fetches the current channel at once; after
 * that, the owner must call Update every frame. Update ticks both managers, polls again every
 * POLL_INTERVAL, and redraws the tab and list when playerSendChatType changes. Send posts the
 * typed text through comingNetMgr. The poll reply and the send reply both refresh StaticChatCtrl's
 * list for the channel and rebuild the rows through ShowList.
 */
using System.Collections.Generic;
using UnityEngine;
using Chat;
using Com.Cyvenex.H1.Communication;

/// Drives the chat panel: polls the channel lists, sends the player's message and lists the merged messages.
public class ChatCtrl
{
    /// <summary>
    /// Measured in the units of Update's deltaTime; at 0.02 per frame, a poll goes out every 500
    /// frames.
    /// </summary>
    const float POLL_INTERVAL = 10f;

    private ChatPage page;
    private float pollTime;
    /// <summary>
    /// Rows built by ShowList; each ShowList call destroys all of them before building new ones.
    /// </summary>
    private List<GameObject> rows = new List<GameObject>();
    public bool isNPInShowing;
    /// <summary>
    /// Set TurnToNP or TurnToPN to ask for a change; the next Update copies it into isNPInShowing
    /// and clears both flags.
    /// </summary>
    public bool TurnToNP;
    public bool TurnToPN;

    public ChatCtrl(ChatPage page)
    {
        this.page = page;
        // The managers live on StaticChatCtrl, so they are created only while comingNetMgr is null
        // and reused after that.
        if (StaticChatCtrl.comingNetMgr == null)
        {
            StaticChatCtrl.InitChatNet();
        }
        // tipItem is the template that ShowList clones for each row, so the template itself stays
        // hidden.
        page.tipItem.SetActive(false);
        // Syncing lastChatType here stops Update from treating the starting channel as a change
        // and redrawing right away.
        StaticChatCtrl.lastChatType = StaticChatCtrl.playerSendChatType;
        page.ShowTop((int)StaticChatCtrl.playerSendChatType);
        page.UpdateWorldInput();
        Poll();
    }

    public void Update(float deltaTime)
    {
        StaticChatCtrl.comingNetMgr.OrderTick();
        StaticChatCtrl.giveUpNetMgr.OrderTick();
        pollTime += deltaTime;
        if (pollTime >= POLL_INTERVAL)
        {
            Poll();
        }
        if (TurnToNP || TurnToPN)
        {
            // If both flags are set in the same frame, TurnToNP wins and isNPInShowing becomes
            // true.
            isNPInShowing = TurnToNP;
            TurnToNP = TurnToPN = false;
        }
        if (StaticChatCtrl.lastChatType != StaticChatCtrl.playerSendChatType)
        {
            StaticChatCtrl.lastChatType = StaticChatCtrl.playerSendChatType;
            page.ShowTop((int)StaticChatCtrl.playerSendChatType);
            ShowList();
        }
        if (StaticChatCtrl.CouldSend())
        {
            page.EnableSendBtn();
        }
        else
        {
            page.DisableSendBtn();
        }
    }

    void Poll()
    {
        pollTime = 0f;
        // Polls go through giveUpNetMgr while sends use comingNetMgr; the timer is reset before
        // sending, so a failed poll is retried only at the next interval.
        StaticChatCtrl.giveUpNetMgr.Send(10235, new CSChatGet { chatType = (int)StaticChatCtrl.playerSendChatType }, OnChatGet);
    }

    void OnChatGet(NetWork.Layer.Packet packet, bool success)
    {
        if (success)
        {
            StaticChatCtrl.RefreshChatList(StaticChatCtrl.playerSendChatType, ((SCChatGet)packet.csb).chatList);
            ShowList();
        }
    }

    UIInput CurrentInput()
    {
        switch (StaticChatCtrl.playerSendChatType)
        {
            case ChatType.CHAT_GROUP: return page.groupChatInput;
            case ChatType.CHAT_PRIVATE: return page.privateChatInput;
            // CHAT_WORLD and any other value use the native message input.
            default: return page.nativeMessageInput;
        }
    }

    public void Send()
    {
        ChatType type = StaticChatCtrl.playerSendChatType;
        // A non-empty error from SendFaildRes is shown and ends the send before the input is read.
        string error = StaticChatCtrl.SendFaildRes(type);
        if (!string.IsNullOrEmpty(error))
        {
            BoxManager.CreatePopupTextBox(error);
            return;
        }
        UIInput input = CurrentInput();
        if (!StaticChatCtrl.CouldSend() || string.IsNullOrEmpty(input.value))
        {
            return;
        }
        CSChatSend msg = new CSChatSend { baseInfo = new ChatBaseInfo() };
        msg.baseInfo.chatTitle = StaticData.m_curRole.NickName;
        msg.baseInfo.chatType = (int)type;
        msg.baseInfo.chatContent = input.value;
        // parId carries privatePid only for private chat; other channels send 0.
        msg.baseInfo.parId = type == ChatType.CHAT_PRIVATE ? StaticChatCtrl.privatePid : 0;
        // BeginSend is balanced by SendOver: here when Send returns false, and otherwise in
        // OnSendDone.
        StaticChatCtrl.BeginSend();
        if (!StaticChatCtrl.comingNetMgr.Send(10234, msg, OnSendDone))
        {
            StaticChatCtrl.SendOver();
            BoxManager.CreatePopupTextBox(LanguageTools.GetText(2714));
        }
    }

    void OnSendDone(NetWork.Layer.Packet packet, bool success)
    {
        // SendOver runs before the success check, so it also balances BeginSend when the send
        // fails.
        StaticChatCtrl.SendOver();
        if (!success)
        {
            BoxManager.CreatePopupTextBox(LanguageTools.GetText(2714));
            return;
        }
        ChatType type = StaticChatCtrl.playerSendChatType;
        if (type == ChatType.CHAT_WORLD)
        {
            // Only successful world sends raise sendToWorldTimes; the world input is refreshed
            // afterwards.
            StaticChatCtrl.sendToWorldTimes++;
            page.UpdateWorldInput();
        }
        // The input is cleared only on success, so failed text stays in place for another try.
        CurrentInput().value = string.Empty;
        // The send reply is read as SCChatGet, so its list replaces the channel's list without
        // waiting for the next poll.
        StaticChatCtrl.RefreshChatList(type, ((SCChatGet)packet.csb).chatList);
        ShowList();
    }

    void ShowList()
    {
        foreach (GameObject row in rows)
        {
            Object.Destroy(row);
        }
        rows.Clear();
        // Group and private each have their own list; world and any other value show
        // worldChatList.
        List<ChatListItem> list = StaticChatCtrl.playerSendChatType == ChatType.CHAT_GROUP ? StaticChatCtrl.groupChatList
            : (StaticChatCtrl.playerSendChatType == ChatType.CHAT_PRIVATE ? StaticChatCtrl.privateChatList : StaticChatCtrl.worldChatList);
        foreach (ChatListItem item in list)
        {
            GameObject row = NGUITools.AddChild(page.tipLabel.gameObject, page.tipItem);
            row.SetActive(true);
            row.GetComponentInChildren<UILabel>().text = item.baseInfo.chatTitle + ": " + item.baseInfo.chatContent;
            if (item.baseInfo.contentType == 1)
            {
                // Copying into a local gives each click handler its own item.
                ChatListItem shared = item;
                // Only rows with contentType 1 get a click handler that opens the PVP view; other
                // rows are plain text.
                UIEventListener.Get(row).onClick = go => page.OpenPVPView(shared);
            }
            // rows.Count is read before the Add, so rows stack downward 40 apart: the first at y
            // 0, the second at -40, the third at -80.
            row.transform.localPosition = new Vector3(0f, -40f * rows.Count, 0f);
            rows.Add(row);
        }
    }
}
