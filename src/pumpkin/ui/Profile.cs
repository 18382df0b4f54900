/*
 * Records integer values under string keys and reports whether a key has been recorded.
 */
using pumpkin.events;

namespace pumpkin.ui
{
	public class Profile
	{
		protected System.Collections.Hashtable entries = new System.Collections.Hashtable ();
		public Profile ()
		{
		}
		public bool Is(string key){
			return entries.ContainsKey ((object)key);
		}
		public void Set(string key, int value){
			// Hashtable.Add throws on a duplicate or null key, so each key can be set only once.
			entries.Add ((object)key,(object)value);
		}
	}
}
