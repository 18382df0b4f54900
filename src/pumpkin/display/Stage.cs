/*
 * Root container that points stage at itself, starts both the stage size and the viewable area at
 * the screen size, and creates a TextureManager if none exists. The stage size and the viewable
 * area are each kept in one Vector2, with x for width and y for height.
 */
using pumpkin.swf;
using pumpkin.events;

using UnityEngine;

namespace pumpkin.display
{
	public class Stage:DisplayObjectContainer {
	
		public bool windowResizeFlag;
		
		public float stageHeight {
			get { return __stageHeight.y; }
			set { __stageHeight.y = value; }
		}
		
		public float stageWidth {
			get { return __stageHeight.x; }
			set { __stageHeight.x = value; }
		}
		
		/// <summary>
		/// The viewable getters divide by appScale but the setters store the raw value. With an
		/// appScaleY of 2, setting 800 reads back as 400, while letterBoxedHeight reads the raw
		/// 800.
		/// </summary>
		public float viewableHeight {
			get { return __viewableArea.y / appScaleY; }
			set { __viewableArea.y = value; }
		}
		public float letterBoxedHeight {
			get {
				return __viewableArea.y;
			}
			set {
				__viewableArea.y = value;
			}
		}
		
		public float viewableWidth {
			get { return __viewableArea.x / appScaleX; }
			set { __viewableArea.x = value; }
		}

		public float letterBoxedWidth {
			get {
				return __viewableArea.x;
			}
			set {
				__viewableArea.x = value;
			}
		}
		
		/// <summary>
		/// Despite its name, this holds both the stage width (x) and the stage height (y).
		/// </summary>
		private Vector2 __stageHeight;
		private Vector2 __viewableArea;

		public UnityEngine.Component isPaintEventPushedComponent;

		public uint STAGE_FLAGS;
		
		public Stage()
		{
			stage = this;
			__viewableArea = new Vector2(Screen.width, Screen.height);
			__stageHeight = new Vector2(Screen.width, Screen.height);
			if (TextureManager.instance == null) {
				new TextureManager();
			}
		}
	}
}
