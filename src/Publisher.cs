/*
 * Shows a notice board. Start localizes the confirm and loading labels, clears the publisher title
 * and starts an ActDataKit coroutine that fetches XML from StaticData.FEST_URL. Update polls the
 * kit's state each frame and keeps the loading sign visible until the state is LOAD_SUCCESS, then
 * builds the list once. Init creates one NoticeItem per ActData under m_itemPanel, each placed
 * below the previous one by its measured height. The confirm handler hides the whole object.
 */
using UnityEngine;

public class Publisher : MonoBehaviour 
{
    public GameObject m_publisher;
    public GameObject m_noticeItemPrefab;
    public GameObject m_itemPanel;
    public GameObject m_loadingSign;

    public UILabel confirmButtonLabel;

    private ActDataKit m_dataKit;
    /// <summary>
    /// Set after the list is built, so Update stops polling and Init runs only once.
    /// </summary>
    private bool hasLoaded = false;

    void Start()
    {
        confirmButtonLabel.GetComponent<UILabel>().text = LanguageTools.GetText(4513);
        if (SDKTools.HasPublisherID == 61 || SDKTools.HasPublisherID == 62)
        {
            m_loadingSign.GetComponent<UILabel>().text = LanguageTools.GetText(2848);
        }
        else
        {
            m_loadingSign.GetComponent<UILabel>().text = LanguageTools.GetText(2847);
        }
        m_publisher.GetComponent<UILabel>().text = string.Empty;
        m_dataKit = new ActDataKit();
        StartCoroutine(m_dataKit.GetXmlData(StaticData.FEST_URL));
    }

    void Update()
    {
        if(!hasLoaded && m_dataKit != null)
        {
            if(m_dataKit.m_state == ActDataState.LOAD_SUCCESS)
            {
                m_loadingSign.SetActive(false);
                Init(m_dataKit.datum);
                hasLoaded = true;
            }else if(m_dataKit.m_state == ActDataState.LOADING)
            {
                m_loadingSign.SetActive(true);
            }else if(m_dataKit.m_state == ActDataState.LOAD_FAIL)
            {
                m_loadingSign.SetActive(true);
            }
            else
            {
                m_loadingSign.SetActive(true);
            }
        }
    }

    private void Init(NoticeData datum)
    {
        m_publisher.GetComponent<UILabel>().text = datum.title;
        float pos = 0;
        foreach(ActData actData in datum.actDataList)
        {
            GameObject item = GameObject.Instantiate(m_noticeItemPrefab) as GameObject;

            item.GetComponent<NoticeItem>().Init(actData);
            item.transform.parent = m_itemPanel.transform;
            // Items start at local y 200 and move down by the heights of the items before them;
            // heights 80 and 60 put the third item at y 60.
            item.transform.localPosition = new Vector3(0, 200 - pos, 0);
            pos += item.GetComponent<NoticeItem>().m_height;
            item.transform.localScale = Vector3.one;
        }
    }

    public void OnConfirmButtonClick()
    {
        this.gameObject.SetActive(false);
    }
}
