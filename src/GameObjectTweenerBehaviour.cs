/*
 * Advances every TweenerObj in the list each frame, then drops at most one finished auto-remove
 * entry per frame, and removes this component once the list is empty.
 */
using UnityEngine;
using pumpkin.tweener;
using System.Collections.Generic;


public class GameObjectTweenerBehaviour : MonoBehaviour
{
		private bool _selfRemoveOnAllDone = true;

		//当前正在处理的 TweenerObj 列表
		public List<TweenerObj> tweenerList = new List<TweenerObj> ();

		void Update ()
		{
				if (tweenerList != null) {
						
						for (int i = 0; i < tweenerList.Count; i++) {
								tweenerList [i].tweenUpdate ();
						}
			
						for (int i = 0; i < tweenerList.Count; i++) {
								TweenerObj tobj = tweenerList [i];
				
								tobj.commonUpdater = gameObject;
				
								if (tobj.progress >= 1f && tobj.isAutoRemove) {
										tweenerList.Remove (tobj);
										// Stopping after one removal keeps the index loop from
										// skipping an element, so other finished entries wait for
										// later frames.
										break;
								}
						}

						//后处理
						if (_selfRemoveOnAllDone && tweenerList.Count <= 0) {
								Destroy (this);
						}
				}
		}
}
