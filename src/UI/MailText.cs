/*
 * Sets a mail body label, turning the literal two-character sequences \n and \r into real line
 * breaks and using a line spacing of 5; the two-argument overload also writes mian_datedata after
 * text 1250.
 */
using UnityEngine;

namespace UI
{
    public class MailText : MonoBehaviour
    {
        //显示对话内容
        [SerializeField] private UILabel text_content;
        [SerializeField] private UILabel medal_num;
        public void InitData(string str, string mian_datedata)
        {
            text_content.text = str.Replace("\\n", "\n").Replace("\\r", "\r");
            text_content.spacingY = 5;
            medal_num.text = LanguageTools.GetText(1250) + mian_datedata;
        }
        public void InitData(string str)
        {
            text_content.text = str.Replace("\\n", "\n").Replace("\\r", "\r");
            text_content.spacingY = 5;
        }
        public int GetHeight()
        {
            return text_content.height;
        }
        void OnDisable()
        {
            // The label is emptied whenever the object is disabled, so a reused object needs
            // InitData again.
            text_content.text = string.Empty;
        }
    }
}
