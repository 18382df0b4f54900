/*
 * Draws a hero's name with an optional quality background and an optional attribute icon. The two
 * shorter Init overloads forward to the full one: the name-and-quality form shows quality without
 * an attribute, and the three-argument form shows both.
 */
using UnityEngine;

/// <summary>
/// HeroNameFrame
/// </summary>
namespace UI
{
		public class HeroNameFrame : MonoBehaviour
		{
				/// <summary>
				/// 英雄名称
				/// </summary>
				public GameObject goHeroName;
				
				/// <summary>
				/// 属性图标
				/// </summary>
				public GameObject goHeroAttrIcon;
				
				/// <summary>
				/// 属性背景
				/// </summary>
				public GameObject goHeroAttrBack;

				/// <summary>
				/// 英雄品阶叠加背景
				/// </summary>
				public GameObject goHeroBloodPointBack;
				
				// Use this for initialization
				void Start ()
				{
				}

				public void Init (string name, int quality)
				{
						// Passes AttributeType.OTHER only as filler, since the attribute icon is
						// hidden in this overload.
						Init (name, AttributeType.OTHER, quality, true, false);
				}
				
				public void Init (string name, AttributeType type, int quality)
				{
						Init (name, type, quality, true, true);
				}
				/// <summary>
				/// 初始化:初始化称谓
				/// </summary>
				/// <param name="name">Name.</param>
				/// <param name="quality">品阶.</param>
				public void Init (string name, AttributeType type, int quality, bool isQualityShow, bool isTypeShow)
				{
						goHeroName.GetComponent<UILabel> ().text = name;
						
						// The quality background is optional; when it is not assigned, the quality
						// flag is ignored.
						if (goHeroBloodPointBack != null) {
								if (isQualityShow) {
										goHeroBloodPointBack.SetActive (true);
										// Quality 3, for example, selects the sprite
										// "UI_quality_3".
										goHeroBloodPointBack.GetComponent<UISprite> ().spriteName = "UI_quality_" + quality;
								} else {
										goHeroBloodPointBack.SetActive (false);
								}
						}
						
						if (isTypeShow) {
								goHeroAttrIcon.SetActive (true);
								goHeroAttrBack.SetActive (true);
								// Type 0 selects the li icon. A type matching none of the three
								// checks leaves the previous sprite while the icon stays shown.
								if (type == 0) {
										goHeroAttrIcon.GetComponent<UISprite> ().spriteName = "UI_shuxing_li";
								} else if (type == AttributeType.AGILITY) {
										goHeroAttrIcon.GetComponent<UISprite> ().spriteName = "UI_shuxing_min";
								} else if (type == AttributeType.INTELLIGENCE) {
										goHeroAttrIcon.GetComponent<UISprite> ().spriteName = "UI_shuxing_nei";
								}
						} else {
								// The icon and its background are hidden together when the type is
								// not shown.
								goHeroAttrIcon.SetActive (false);
								goHeroAttrBack.SetActive (false);
						}
				}
				
				// Update is called once per frame
				void Update ()
				{
	
				}
				
				
		}
}
