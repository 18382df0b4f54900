using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UI;

public class DescManager : MonoBehaviour
{
    private static DescManager m_instance;

    public UILabel descLabel;

    public static DescManager instance
    {
        get
        {
            if (m_instance == null)
            {
                GameObject go = new GameObject("DescManager");
                DontDestroyOnLoad(go);
                m_instance = go.AddComponent<DescManager>();
                GameObject label = new GameObject("Desc");
                label.transform.parent = go.transform;
                m_instance.descLabel = label.AddComponent<UILabel>();
                label.SetActive(false);
            }
            return m_instance;
        }
    }

    public static DescManager Instance { get { return instance; } }

    public static DescManager defultDesc { get { return instance; } }

    private void Show(Transform target, Vector3 offset, string text)
    {
        descLabel.text = text;
        descLabel.transform.position = target.position + offset;
        descLabel.gameObject.SetActive(true);
    }

    public void CallItemDesc(Transform target, Vector3 offset, UIEquipment equipment)
    {
        Show(target, offset, equipment.equipName + "\n" + equipment.Desc);
    }

    public void CallSkillDesc(Transform target, Vector3 offset, string text)
    {
        Show(target, offset, text);
    }

    public void CallYuanDesc(Transform target, Vector3 offset, RelationData data)
    {
        Show(target, offset, data.SummaryDesc + "\n" + data.ReachDesc);
    }

    public void CallYuanInfoDesc(Transform target, Vector3 offset, List<RelationData> datas)
    {
        StringBuilder text = new StringBuilder();
        foreach (RelationData data in datas)
        {
            text.AppendLine(data.SummaryDesc);
        }
        Show(target, offset, text.ToString().TrimEnd());
    }

    public void HideDesc()
    {
        descLabel.gameObject.SetActive(false);
    }
}
