/*
 * Chat screen component that holds the input fields, tab indicators and send button, and passes
 * user actions on to its ChatCtrl instance. That instance is created in Start only when a chat
 * server URL is set; otherwise the whole object is deactivated and Update does nothing. Tab
 * buttons only record the chosen send channel in StaticChatCtrl. OpenPVPView shows the shared
 * battle panel for a chat item.
 */
using System;
using UnityEngine;
using Com.Cyvenex.H1.Communication;

using Chat;

public class ChatPage : MonoBehaviour
{
    private ChatCtrl mc;

    public Transform tipLabel;
    public GameObject tipItem;
    public GameObject noticeTitle;
    public GameObject refreshCountDown;
    public GameObject coundDownTxt;

    public GameObject worldTopTip;
    public GameObject groupTopTip;

    public GameObject[] selectIndicators;
    public GameObject[] coundDowns;

    public UIInput nativeMessageInput;
    public UILabel intervalTimeLabel;
    public GameObject sendBtn_BG;
    public UIInput groupChatInput;
    public UILabel groupTitle;
    public UIInput privateChatInput;
    public ChatPVPViewCtrl pvpCtrl;
    public UIButton sendBtn;

    void Start()
    {
        if (string.IsNullOrEmpty(StaticChatCtrl.serverUrl))
        {
            this.gameObject.SetActive(false);
            return;
        }

        mc = new ChatCtrl(this);
    }

    // Update is called once per frame
    void Update()
    {
        if (mc != null)
            mc.Update(Time.deltaTime);
    }

    public void ShowTop(int chatType)
    {
        // chatType must be 0, 1 or 2, since it indexes both arrays. The other two tabs lose their
        // indicator and countdown before the chosen tab's are shown.
        for (int i = 0; i < 3; i++)
        {
            if (i != chatType)
            {
                selectIndicators[i].SetActive(false);
                coundDowns[i].SetActive(false);
            }
        }

        selectIndicators[chatType].SetActive(true);
        coundDowns[chatType].SetActive(true);
    }

    public void UpdateWorldInput()
    {
        // Platforms 61 and 62 hide both the remaining-count label and the button background.
        if (SDKTools.PlatformID == 61 || SDKTools.PlatformID == 62)
        {
            intervalTimeLabel.gameObject.SetActive(false);
            sendBtn_BG.SetActive(false);
        }
        else
        {
            // Counts remaining world sends out of 10. For example, 3 sends leave 7, shown through
            // text 2705. At 10 or more sends the label is hidden and sendBtn_BG is shown.
            int remaining = 10 - StaticChatCtrl.sendToWorldTimes;
            if (remaining > 0)
            {
                intervalTimeLabel.gameObject.SetActive(true);
                sendBtn_BG.SetActive(false);
                intervalTimeLabel.text = string.Format(LanguageTools.GetText(2705), remaining);
            }
            else
            {
                intervalTimeLabel.gameObject.SetActive(false);
                sendBtn_BG.SetActive(true);
            }
        }
 
    }

    public void ChatUISwitch()
    {
        // Only sets one of two request flags on the controller, chosen by isNPInShowing; the view
        // is not switched here.
        if (!mc.isNPInShowing)
        {
            mc.TurnToNP = true;
        }
        else
        {
            mc.TurnToPN = true;
        }
    }

    public void Send()
    {
        mc.Send();
    }

    public void OpenPVPView(Com.Cyvenex.H1.Communication.ChatListItem item)
    {
        pvpCtrl.gameObject.SetActive(true);
        // Init adds hero heads without removing old ones, so the panel is expected to have been
        // closed before each open.
        pvpCtrl.Init(item);
    }

    public void EnableSendBtn()
    {
        // Swaps only the button's normal-state sprite name.
        sendBtn.normalSprite = "UI_button_03_liang";
    }

    public void DisableSendBtn()
    {
        sendBtn.normalSprite = "UI_button_03_an";
    }

    #region 按钮事件
    public void OpenWorld()
    {
        StaticChatCtrl.playerSendChatType = ChatType.CHAT_WORLD;
    }

    public void OpenGroup()
    {
        StaticChatCtrl.playerSendChatType = ChatType.CHAT_GROUP;
    }

    public void OpenPrivate()
    {
        StaticChatCtrl.playerSendChatType = ChatType.CHAT_PRIVATE;
    }

    #endregion
}
