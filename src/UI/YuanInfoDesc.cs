/*
 * Builds a tooltip with one YuanInfoDescItem per relation. It sizes the background to the widest
 * item and moves the content left by half that width.
 */
using UnityEngine;
using System.Collections.Generic;
using CommunicationProtocol;

namespace UI
{
    public class YuanInfoDesc : MonoBehaviour
    {
        public UISprite background;
        public GameObject item;
        public SimpleGrid content;

        /// <summary>
        /// Never reset, so over repeated Init calls it keeps the largest width seen so far, even if
        /// the new items are narrower.
        /// </summary>
        private float maxWidth = 0;

        public float width
        {
            get
            {
                return maxWidth;
            }
        }

        public void Init(List<RelationData> dataList)
        {
            if (content.gameObjectList.Count > 0)
            {
                foreach (GameObject go in content.gameObjectList)
                {
                    Destroy(go);
                }
                content.gameObjectList.Clear();
            }

            foreach (RelationData data in dataList)
            { 
                GameObject obj = Instantiate(item) as GameObject;
                obj.GetComponent<YuanInfoDescItem>().Init(data);
                obj.transform.parent = content.transform;
                obj.transform.localScale = Vector3.one;
                obj.transform.localPosition = Vector3.zero;
                content.AddChild(obj);
                // Reads currentWidth after the item's Init, because Init is what sets that width.
                if (obj.GetComponent<YuanInfoDescItem>().currentWidth > maxWidth)
                {
                    maxWidth = obj.GetComponent<YuanInfoDescItem>().currentWidth;
                }
            }
            background.width = (int)maxWidth;
            // For example, widths of 420 and 510 give a background of 510 and content x of -255.
            content.transform.localPosition = new Vector3(-maxWidth / 2, content.transform.localPosition.y, content.transform.localPosition.z);
        }
    }
}
