/*
 * Turns server mailbox rows into UI mail entries and asks the server for the player's mail. The
 * two public constructors take the same fields from two mailbox types and pass them to one private
 * constructor. That constructor formats the send time as a date and turns the read and accessory
 * states into flags. AskMail sends the request, and its callback OnAskMail hands the mailbox and
 * accessory lists to StaticData, marks mail as loaded and sets hasNewMail when any mail is unread.
 * Accessories are kept as UIAnnex entries, whose id depends on their type.
 */
using System.Collections.Generic;
using Com.Cyvenex.H1.Communication;
using NetWork.Layer;

namespace UI
{
    public class UIMail
    {
        public int id;
        public string title;
        public string content;
        public string sendName;
        public string effective_day;
        public int type;
        public bool isLetter;
        public bool isShowUINewRed;
        public bool isHaveAnnex;
        public List<UIAnnex> accessory = new List<UIAnnex>();
        public List<UIAnnex> cor { get { return accessory; } }

        public int mail_id { get { return id; } }
        public string title_param { get { return title; } }
        public string mail_content_param { get { return content; } }
        public List<UIAnnex> annex_list { get { return accessory; } }
        public bool isOpenFalg { get { return isShowUINewRed; } set { isShowUINewRed = value; } }
        public bool isGetAnnex { get { return isHaveAnnex; } set { isHaveAnnex = value; } }

        public UIMail(Com.Cyvenex.H1.DbModel.InstPlayerMailbox data)
            : this((int)data.PMId, data.Title, data.Content, data.SendName, data.SendTime, data.ReadState, data.AccessoryState, data.Type)
        {
        }

        public UIMail(InstPlayerMailbox data)
            : this((int)data.PMId, data.Title, data.Content, data.SendName, data.SendTime, data.ReadState, data.AccessoryState, data.Type)
        {
        }

        /// <summary>
        /// For both readState and accessoryState, a value of 0 sets the matching flag and any other
        /// value clears it; for example, readState 0 with accessoryState 1 gives isShowUINewRed
        /// true and isHaveAnnex false.
        /// </summary>
        UIMail(int id, string title, string content, string sendName, long sendTime, int readState, int accessoryState, int type)
        {
            this.id = id;
            this.title = title;
            this.content = content;
            this.sendName = sendName;
            // The converted time keeps only its year-month-day part, so the time of day is
            // dropped.
            effective_day = ServerTimerTool.Java2CSTime(sendTime).ToString("yyyy-MM-dd");
            isShowUINewRed = readState == 0;
            isHaveAnnex = accessoryState == 0;
            isLetter = true;
            this.type = type;
        }

        public static void AskMail(object data)
        {
            NetManager.Instance.SendHttp(10070, new CSGetMail(), OnAskMail, false);
        }

        static void OnAskMail(Packet packet, bool success)
        {
            // A failed request leaves StaticData as it was, so mailLoaded and hasNewMail keep
            // their previous values.
            if (!success)
            {
                return;
            }
            SCGetMail reply = (SCGetMail)packet.csb;
            // Both lists are loaded before mailLoaded is set, so code that checks the flag finds
            // mailboxes and accessories in place.
            StaticData.InitMail(reply.playerMailboxs);
            StaticData.InitMailAnnex(reply.playerMailAccessorys);
            StaticData.mailLoaded = true;
            // Exists returns false for an empty list, so a reply with no mail clears the new-mail
            // mark.
            StaticData.hasNewMail = reply.playerMailboxs.Exists(m => m.ReadState == 0);
        }
    }

    public class UIAnnex
    {
        public int annextype;
        public int itemType;
        public int itemCode;
        public int num;
        /// <summary>
        /// Starts as true, and neither constructor changes it.
        /// </summary>
        public bool? haveReturned = true;

        public int type { get { return annextype; } }
        /// <summary>
        /// Type 0 takes itemType (from PropId) and any other type takes itemCode (from ObjId); for
        /// example, ClassId 0, PropId 3 and ObjId 7 give id 3, and ClassId 2 with the same row
        /// gives id 7.
        /// </summary>
        public int id { get { return annextype == 0 ? itemType : itemCode; } }

        public UIAnnex(Com.Cyvenex.H1.DbModel.InstPlayerMailAccessory data)
        {
            annextype = data.ClassId;
            itemType = data.PropId;
            itemCode = data.ObjId;
            num = data.ValNum;
        }

        public UIAnnex(InstPlayerMailAccessory data)
        {
            annextype = data.ClassId;
            itemType = data.PropId;
            itemCode = data.ObjId;
            num = data.ValNum;
        }
    }
}
