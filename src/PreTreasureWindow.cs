/*
 * Small panel: Start makes the question button hide the panel, and Init writes the given tool
 * count into the top-right label and a localized text into the button label.
 */
using UI;
using UnityEngine;

public class PreTreasureWindow : MonoBehaviour
{

	public GameObject m_TopRight;
	public GameObject m_ButtonLabel;
	public GameObject m_QuestionButton;


	// Use this for initialization
	void Start()
	{
		UIEventListener.Get(this.m_QuestionButton).onClick = new UIEventListener.VoidDelegate(this.OnCloseClick);
	}

	// Update is called once per frame
	void Update()
	{

	}
	/**
	 * 关闭当前窗口
	 */
	public void OnCloseClick(GameObject obj)
	{
		base.gameObject.SetActive(false);
	}

	/**
	 * 初始化当前数据
	 */
	public void Init(int toolsNum)
	{
		this.m_TopRight.GetComponent<UILabel>().text = toolsNum.ToString();
		this.m_ButtonLabel.GetComponent<UILabel>().text = LanguageTools.GetText(4156);
	}
}
