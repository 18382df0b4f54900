/*
 * Holds a notice: a name used for page jumps and its list of ActData lines, each with label, text,
 * button text and icon.
 */
using System.Collections.Generic;

public partial class NoticeData
{
    //设置跳转页面的功能
    public string m_name;

    //其中一条信息显示的多行
    public List<ActData> m_conList=new List<ActData>();
    
}

public partial class ActData
{
    //标志
    public string lable;
    //页面上的文字
    public string content;
    //按钮上的文字
    public string button;
    public string buttonIcon;
}
