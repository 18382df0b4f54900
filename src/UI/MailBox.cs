/*
 * Lists StaticData.mails as rows keyed by mail id. A click finds the row's id and opens a content
 * page chosen by mail type, passing "id=" followed by the id. Reopening destroys every row and
 * builds them again. DeleteMail removes one row by id without touching StaticData.mails.
 */
using System.Collections.Generic;
using UnityEngine;

namespace UI
{
    public class MailBox : Page
    {
        public GameObject itemTemplate;
        public UIGrid grid;
        private Dictionary<int, GameObject> rows = new Dictionary<int, GameObject>();

        protected override void DoOpen()
        {
            itemTemplate.SetActive(false);
            foreach (UIMail mail in StaticData.mails)
            {
                GameObject row = NGUITools.AddChild(grid.gameObject, itemTemplate);
                row.SetActive(true);
                row.name = mail.id.ToString();
                row.GetComponent<MailItem>().Init(mail.id);
                UIEventListener.Get(row).onClick = OnMailClick;
                // Keyed by mail id so that clicks and DeleteMail can find the row.
                rows[mail.id] = row;
            }
            grid.repositionNow = true;
        }

        public override void DoReopen()
        {
            // Closing first keeps rows from piling up, because DoOpen adds new rows without
            // clearing the old ones.
            DoClose();
            DoOpen();
        }

        protected override void DoClose()
        {
            foreach (GameObject row in rows.Values)
            {
                Destroy(row);
            }
            rows.Clear();
        }

        void OnMailClick(GameObject go)
        {
            // Searches the dictionary by value, so the cost of a click grows with the number of
            // rows.
            foreach (KeyValuePair<int, GameObject> kv in rows)
            {
                if (kv.Value == go)
                {
                    // Type 1 opens MailContentDefeated, type 2 opens MailContentSuccess, and any
                    // other type opens MailContent; StaticData.mails is indexed here by the mail
                    // id.
                    string page = StaticData.mails[kv.Key].type == 1 ? "MailContentDefeated" : (StaticData.mails[kv.Key].type == 2 ? "MailContentSuccess" : "MailContent");
                    PageManager.GetInstance().OpenPage(page, "id=" + kv.Key);
                    return;
                }
            }
        }

        public void DeleteMail(int id)
        {
            GameObject row;
            // An id with no row does nothing, so deleting the same mail a second time has no
            // effect.
            if (rows.TryGetValue(id, out row))
            {
                rows.Remove(id);
                Destroy(row);
                grid.repositionNow = true;
            }
        }
    }
}
