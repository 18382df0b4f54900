/*
 * Adds a tile offset to the draw operation and rebuilds its texture transform from the base matrix
 * tileTransform2 whenever the offset is set.
 */
using UnityEngine;
using pumpkin.geom;


namespace pumpkin.display
{
	public class GraphicsDrawTileOP:GraphicsDrawOP{
		public Matrix tileTransform2;

		public GraphicsDrawTileOP():base(){
		}

		public void setTilePosition(Vector2 tileOffset){
			tileX = tileOffset.x;
			tileY = tileOffset.y;
			if(tileTransform2 != null){
				// Cloning leaves tileTransform2 unchanged, so repeated calls start from the same
				// base. X is shifted by +tileX but Y by -tileY before inverting. With a null
				// tileTransform2 the previous transform stays in place.
				mat_smootTextureTransform = tileTransform2.clone();
				mat_smootTextureTransform.tx += tileX;
				mat_smootTextureTransform.ty -= tileY;
				mat_smootTextureTransform.invert();
			}
		}
	}
}
