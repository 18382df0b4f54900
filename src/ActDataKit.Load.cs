/*
 * Downloads and reads the notice board feed. GetXmlData is a coroutine that fetches a URL and
 * passes the text to Parse. Parse builds a NoticeData of ActData items, which datum exposes.
 * m_state follows the load through ActDataState.
 */
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

public enum ActDataState
{
    NONE,
    LOADING,
    LOAD_SUCCESS,
    LOAD_FAIL
}

/// The notice board feed: <notice title="..."><item title="..." category="..." date="...">content</item>...</notice>.
public partial class ActDataKit
{
    public ActDataState m_state { get { return state; } }
    public NoticeData datum { get { return act; } }

    public IEnumerator GetXmlData(string url)
    {
        state = ActDataState.LOADING;
        WWW www = new WWW(url);
        yield return www;
        // Success needs both a transfer with no error and a feed that Parse accepts; any other
        // outcome ends in LOAD_FAIL.
        state = string.IsNullOrEmpty(www.error) && Parse(www.text) ? ActDataState.LOAD_SUCCESS : ActDataState.LOAD_FAIL;
    }

    public bool Parse(string xml)
    {
        XmlDocument doc = new XmlDocument();
        try
        {
            doc.LoadXml(xml);
        }
        catch (XmlException)
        {
            return false;
        }
        // A document whose root element is not named notice is rejected, even if it is well-formed
        // XML.
        XmlElement root = doc.DocumentElement;
        if (root == null || root.Name != "notice")
        {
            return false;
        }
        // act is replaced only after the root check passes, so a feed that fails to parse keeps
        // the previous datum. Attributes that are absent read as empty strings.
        act = new NoticeData();
        act.m_name = root.GetAttribute("title");
        foreach (XmlElement node in root.GetElementsByTagName("item"))
        {
            ActData data = new ActData();
            data.title = node.GetAttribute("title");
            data.category = node.GetAttribute("category");
            data.date = node.GetAttribute("date");
            // InnerText joins the text of any nested nodes. GetElementsByTagName also finds item
            // elements at any depth below the root.
            data.content = node.InnerText;
            act.m_conList.Add(data);
        }
        return true;
    }
}

public partial class NoticeData
{
    public string title { get { return m_name; } }
    public List<ActData> actDataList { get { return m_conList; } }
}

public partial class ActData
{
    public string title;
    public string category;
    public string date;
}
