/*
 * Confirmation box for sharing a battle to a chat channel. Init builds the send packet with the
 * battle id and title, Share sends it with the text typed into content, and ShareDone merges the
 * chat list returned by the server into the channel's stored list. A world share at 10 or more
 * sends asks for confirmation first, and each successful world share raises the shared send
 * counter.
 */
using UnityEngine;
using Chat;

public class ChatSharePVPBox : MonoBehaviour
{
    public UILabel nameLabel;
    public UIInput content;
    Com.Cyvenex.H1.Communication.CSChatSend sendPara;
    ChatType sendType;

    public void Init(ChatType chatType, string nameBoard, long pvpID)
    {
        nameLabel.text = nameBoard;
        sendType = chatType;

        // parId carries the battle id, which ChatPVPViewCtrl later reads back from a chat item to
        // start the replay.
        sendPara = new Com.Cyvenex.H1.Communication.CSChatSend();
        sendPara.baseInfo = new Com.Cyvenex.H1.Communication.ChatBaseInfo();
        sendPara.baseInfo.chatTitle = nameBoard;
        sendPara.baseInfo.chatType = (int)chatType;
        sendPara.baseInfo.contentType = 1;
        sendPara.baseInfo.parId = pvpID;
    }

    public void Close()
    {
        Destroy(this.gameObject);
    }

    public void Cancle()
    {
        Close();
    }

    public void Share()
    {
        // Reads the static share type set by StaticChatCtrl.ChatSharePVP. At 10 or more world
        // sends, the confirm box calls _Send with the user's choice.
        if (StaticChatCtrl.sharePVPChatType == ChatType.CHAT_WORLD && StaticChatCtrl.sendToWorldTimes >= 10)
        {
            BoxManager.CreateMessageBoxWithCofirmAndCancelButton(LanguageTools.GetText(2711), _Send);
        }
        else
        {
            _Send(true);
        }
    }

    /// <summary>
    /// code is false when the user declines; every open box is then cleared instead of sending.
    /// </summary>
    void _Send(bool code)
    {
        if (code)
        {
            sendPara.baseInfo.chatContent = content.value;

            BoxManager.CreateNetMask();

            if (StaticChatCtrl.comingNetMgr != null)
            {
                bool ret = StaticChatCtrl.comingNetMgr.Send(10234, sendPara, ShareDone);
                if (!ret)
                {
                    BoxManager.CreatePopupTextBox(LanguageTools.GetText(2714));
                }
            }
            else
            {
                BoxManager.CreatePopupTextBox(LanguageTools.GetText(2715));
            }
        }
        else
        {
            BoxManager.CleanAllBox();
        }
    }

    void ShareDone(NetWork.Layer.Packet packe, bool ret)
    {
        if (ret)
        {
            StaticChatCtrl.RefreshChatList(sendType, ((Com.Cyvenex.H1.Communication.SCChatGet)packe.csb).chatList);
            BoxManager.CreatePopupTextBox(LanguageTools.GetText(2713));
            if (sendType == ChatType.CHAT_WORLD)
            {
                // The post-increment compares the old count. Shares made at counts 0 to 9 are not
                // charged; from count 10 on, each share deducts 5 rubies locally.
                if (StaticChatCtrl.sendToWorldTimes++ >= 10)
                {
                    StaticData.m_curRole.AddRuby(-5);
                }
            }
        }
        else
        {
            BoxManager.CreatePopupTextBox(LanguageTools.GetText(2714));
        }
    }
}
