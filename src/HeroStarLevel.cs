/*
 * Recolours five star sprites to show a level from 1 to 5, lighting stars from the end of the list
 * backwards. Init(n) gives the last n entries the UI_star_01_liang sprite and the rest
 * UI_star_01_hui, so level 2 lights indices 3 and 4 and leaves indices 0 to 2 on the _hui sprite.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// HeroStarLevel
/// </summary>
public class HeroStarLevel : MonoBehaviour
{

	/// <summary>
	/// Init indexes entries 0 to 4 directly, so this list needs at least five entries, each with a
	/// UISprite, or levels 1 to 5 throw.
	/// </summary>
	public List<GameObject> liststartlevel;

	// Use this for initialization
	void Start ()
	{
	
	}

	/// <summary>
	/// No loop is used: each level case writes all five sprite names explicitly, so a star left lit
	/// by an earlier call is reset too.
	/// </summary>
	public void Init (int level)
	{
		// Each case writes every star, so calls can follow one another in any order.
		switch (level) {
			case 1:
				liststartlevel [0].GetComponent<UISprite> ().spriteName = "UI_star_01_hui";
				liststartlevel [1].GetComponent<UISprite> ().spriteName = "UI_star_01_hui";
				liststartlevel [2].GetComponent<UISprite> ().spriteName = "UI_star_01_hui";
				liststartlevel [3].GetComponent<UISprite> ().spriteName = "UI_star_01_hui";
				liststartlevel [4].GetComponent<UISprite> ().spriteName = "UI_star_01_liang";
				break;
			case 2:
				liststartlevel [0].GetComponent<UISprite> ().spriteName = "UI_star_01_hui";
				liststartlevel [1].GetComponent<UISprite> ().spriteName = "UI_star_01_hui";
				liststartlevel [2].GetComponent<UISprite> ().spriteName = "UI_star_01_hui";
				liststartlevel [3].GetComponent<UISprite> ().spriteName = "UI_star_01_liang";
				liststartlevel [4].GetComponent<UISprite> ().spriteName = "UI_star_01_liang";
				break;
			case 3:
				liststartlevel [0].GetComponent<UISprite> ().spriteName = "UI_star_01_hui";
				liststartlevel [1].GetComponent<UISprite> ().spriteName = "UI_star_01_hui";
				liststartlevel [2].GetComponent<UISprite> ().spriteName = "UI_star_01_liang";
				liststartlevel [3].GetComponent<UISprite> ().spriteName = "UI_star_01_liang";
				liststartlevel [4].GetComponent<UISprite> ().spriteName = "UI_star_01_liang";
				break;
			case 4:
				liststartlevel [0].GetComponent<UISprite> ().spriteName = "UI_star_01_hui";
				liststartlevel [1].GetComponent<UISprite> ().spriteName = "UI_star_01_liang";
				liststartlevel [2].GetComponent<UISprite> ().spriteName = "UI_star_01_liang";
				liststartlevel [3].GetComponent<UISprite> ().spriteName = "UI_star_01_liang";
				liststartlevel [4].GetComponent<UISprite> ().spriteName = "UI_star_01_liang";
				break;
			case 5:
				liststartlevel [0].GetComponent<UISprite> ().spriteName = "UI_star_01_liang";
				liststartlevel [1].GetComponent<UISprite> ().spriteName = "UI_star_01_liang";
				liststartlevel [2].GetComponent<UISprite> ().spriteName = "UI_star_01_liang";
				liststartlevel [3].GetComponent<UISprite> ().spriteName = "UI_star_01_liang";
				liststartlevel [4].GetComponent<UISprite> ().spriteName = "UI_star_01_liang";
				break;
			// A level of 0, a negative level or anything above 5 leaves every star as the last
			// call left it.
			default:
				break;
		}
	
	}

	// Update is called once per frame
	void Update ()
	{
	
	}
}
