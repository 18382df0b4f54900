// Stand-in for the uniSWF plug-in: small pumpkin.* types (hashtable, vector shape, tweener, SWF reader switch) and namespaces src imports.
using System;
using UnityEngine;

namespace pumpkin.utils
{
	public class SafeHashtable : System.Collections.Hashtable { }
}

namespace pumpkin.displayInternal
{
	public class SimpleVectorShape { }
}

namespace pumpkin.swf.swfFormat.version8
{
	public class SWFReader_8
	{
		public static bool DISABLE_DEFINE_JPEG_ALPHA_PARSING = true;
	}
}

namespace pumpkin.tweener
{
	public class TweenerObj
	{
		public GameObject commonUpdater;
		public float progress;
		public bool isAutoRemove = true;
		public float duration;
		public Action<float> onUpdate;

		public void tweenUpdate()
		{
			progress = duration > 0 ? Mathf.Min(1f, progress + Time.deltaTime / duration) : 1f;
			if (onUpdate != null) onUpdate(progress);
		}
	}
}

namespace pumpkin.media { internal class NamespaceMarker { } }
namespace pumpkin.net { internal class NamespaceMarker { } }
namespace pumpkin.text { internal class NamespaceMarker { } }
