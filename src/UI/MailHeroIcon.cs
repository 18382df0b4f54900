/*
 * Shows one equipment icon with a count inside a mail and pops up the equipment's description
 * while the icon is held down.
 */
using UnityEngine;
using ProtoBuf;
using Com.Cyvenex.H1.Communication;
using NetWork.Layer;
using Com.Cyvenex.H1.Blo;
namespace UI
{
    //邮件头像类
    public class MailHeroIcon : MonoBehaviour
    {

        public UISprite hero_icon;                       //英雄头像
        public UILabel cost;
        public bool hasPress = false;
        public int EquipId;                              //装备ID
        
        public void Init(int id, string icon_name,int num)
        {
            hero_icon.spriteName = icon_name;
            cost.text = num.ToString();
            EquipId = id;
        }
        /// <summary>
        /// NGUI press callback: pressing shows the description for EquipId 20 units below this
        /// icon, and releasing hides it; hasPress follows the held state.
        /// </summary>
        private void OnPress(bool isPress)
        {
            if (isPress)
            {
                hasPress = true;
                DescManager.instance.CallItemDesc(gameObject.transform, new Vector3(0, -20f, 0f), UIEquipment.GetEquipById(EquipId));
            }
            else
            {
                hasPress = false;
                DescManager.instance.HideDesc();
            }
        }
    }
}
