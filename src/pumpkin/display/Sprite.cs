/*
 * Container that also owns a Graphics object; its updateBounds merges the drawn content's global
 * bounds into the bounds computed by the base class.
 */
using pumpkin.text;
using pumpkin.geom;
using pumpkin.events;
using pumpkin.display;

using UnityEngine;


namespace pumpkin.display
{
	public class Sprite : DisplayObjectContainer
	{
		public Graphics graphics = new Graphics();
				
		public Sprite ():base()
		{
		}

		public override void updateBounds(){
			base.updateBounds();

			// graphics is public and may be set to null, which leaves the bounds from the base
			// call unchanged.
			if(graphics != null){

				float globalObjectBounds_x = graphics._globalBoundsMin.x;
				float globalObjectBounds_y = graphics._globalBoundsMin.y;
				float globalObjectBounds_width = graphics._globalBoundsMax.x - graphics._globalBoundsMin.x;
				float globalObjectBounds_height = graphics._globalBoundsMax.y - graphics._globalBoundsMin.y;
				
				// Only a box whose width and height are both zero is skipped. A horizontal line
				// such as min (10, 20), max (30, 20) still counts.
				if(globalObjectBounds_width != 0 || globalObjectBounds_height != 0){
					// Both the position and the size are scaled by appScale.
					globalObjectBounds_x *= appScaleX;
					globalObjectBounds_y *= appScaleY;
					globalObjectBounds_width *= appScaleX;
					globalObjectBounds_height *= appScaleY;
					// Bounds of zero size are replaced rather than extended, so their position is
					// not merged into the result.
					if (bounds.width == 0 && bounds.height == 0) {
						bounds.x = globalObjectBounds_x;
						bounds.y = globalObjectBounds_y;
						bounds.width = globalObjectBounds_width;
						bounds.height = globalObjectBounds_height;
					} else {
						Rectangle.extendBounds(ref bounds, globalObjectBounds_x, globalObjectBounds_y, globalObjectBounds_width, globalObjectBounds_height);
					}
				}
			}



		}
	}
}
