/*
 * Shows descriptions next to a target transform: a plain label for items, or one of three prefab
 * popups for skills, relations and relation lists. The single instance is built on first access
 * together with the label and popups, under an object kept across scene loads. Showing one does
 * not hide the others; HideDesc hides all four.
 */
using System.Collections.Generic;
using UnityEngine;
using UI;

public class DescManager : MonoBehaviour
{
    private static DescManager m_instance;

    public UILabel descLabel;
    public YuanDesc yuanDesc;
    public YuanInfoDesc yuanInfoDesc;
    public SkillDetail skillDetail;

    public static DescManager instance
    {
        get
        {
            // Unity's == also reports a destroyed instance as null, so a destroyed manager is
            // rebuilt.
            if (m_instance == null)
            {
                GameObject go = new GameObject("DescManager");
                DontDestroyOnLoad(go);
                m_instance = go.AddComponent<DescManager>();
                GameObject label = new GameObject("Desc");
                label.transform.parent = go.transform;
                m_instance.descLabel = label.AddComponent<UILabel>();
                label.SetActive(false);
                m_instance.yuanDesc = Popup<YuanDesc>(go.transform);
                m_instance.yuanInfoDesc = Popup<YuanInfoDesc>(go.transform);
                m_instance.skillDetail = Popup<SkillDetail>(go.transform);
            }
            return m_instance;
        }
    }

    public static DescManager Instance { get { return instance; } }

    public static DescManager defultDesc { get { return instance; } }

    // A popup from its prefab, hidden until it is called.
    private static T Popup<T>(Transform root) where T : Component
    {
        // The prefab path comes from the type name, so YuanDesc loads "UI/Desc/YuanDesc".
        GameObject go = (GameObject)Instantiate(Resources.Load("UI/Desc/" + typeof(T).Name));
        go.transform.parent = root;
        go.SetActive(false);
        T popup = go.GetComponent<T>();
        // When the prefab lacks the component, it is added so the caller still gets a popup.
        return popup != null ? popup : go.AddComponent<T>();
    }

    private static void Place(Component popup, Transform target, Vector3 offset)
    {
        // World position is target plus offset: target (1, 2, 0) with offset (0, 0.5, 0) gives (1,
        // 2.5, 0).
        popup.transform.position = target.position + offset;
        popup.gameObject.SetActive(true);
    }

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
        // The popup is shown before Init fills it.
        Place(skillDetail, target, offset);
        skillDetail.Init(text);
    }

    public void CallYuanDesc(Transform target, Vector3 offset, RelationData data)
    {
        Place(yuanDesc, target, offset);
        yuanDesc.Init(data);
    }

    public void CallYuanInfoDesc(Transform target, Vector3 offset, List<RelationData> datas)
    {
        Place(yuanInfoDesc, target, offset);
        yuanInfoDesc.Init(datas);
    }

    public void HideDesc()
    {
        descLabel.gameObject.SetActive(false);
        yuanDesc.gameObject.SetActive(false);
        yuanInfoDesc.gameObject.SetActive(false);
        skillDetail.gameObject.SetActive(false);
    }
}
