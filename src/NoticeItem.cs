/*
 * Fills the labels of one notice entry, either from an ActData record or from four strings, and
 * adds the printed heights of all seven labels plus a 20 unit margin into m_height so a parent can
 * stack entries. The category, date and content strings have literal backslash-n and backslash-r
 * sequences turned into real line breaks before display; the title is shown as given.
 */
using UnityEngine;

public class NoticeItem : MonoBehaviour
{
    public UILabel lbl_title;
    public UILabel lbl_tag;
    public UILabel lbl_date;
    public UILabel lbl_url;
    public UILabel lbl_start_time_stamp;
    public UILabel lbl_end_time_stamp;
    public UILabel lbl_content;

    /// <summary>
    /// Grows with each Init call, because Init only adds to it.
    /// </summary>
    public float m_height;

	void Start ()
    {
	}
	
	void Update () 
    {
	
	}

    public void Init(ActData actData)
    {
        this.Init(actData.title, actData.category, actData.date, actData.content);
    }

    // 标题 类别 发布时间 内容
    public void Init(string title, string category, string date, string content)
    {
        this.lbl_title.text = title;
        this.m_height += lbl_title.printedSize.y;

        this.lbl_tag.text = category.Replace("\\n", "\n").Replace("\\r", "\r");
        this.m_height += lbl_tag.printedSize.y;

        this.lbl_date.text = date.Replace("\\n", "\n").Replace("\\r", "\r");
        this.m_height += lbl_date.printedSize.y;

        this.lbl_content.text = content.Replace("\\n", "\n").Replace("\\r", "\r");
        this.m_height += lbl_content.printedSize.y;

        this.m_height += this.lbl_url.printedSize.y;
        this.m_height += this.lbl_start_time_stamp.printedSize.y;
        this.m_height += this.lbl_end_time_stamp.printedSize.y;
        this.m_height += 20; // margin
    }
}
