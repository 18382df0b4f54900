/*
 * Dispatches a plain CEvent of typeEvent from the VM's clip.
 */
using System.Collections;

using UnityEngine;

using pumpkin.events;

namespace pumpkin.swf.vm.ops
{
	public class DispatchEventActionOP : SimpleActionOP
	{
		public string eventClass;
		public IList args;
		public string typeEvent;

		public DispatchEventActionOP()
		{
			eventClass = null;
			typeEvent = null;
		}

		public DispatchEventActionOP(string type)
		{
			eventClass = null;
			typeEvent = null;
			// This overwrites the null just set, so run dispatches this type.
			typeEvent = type;
		}

		public override void run(SimpleActionVM vm)
		{
			// A non-empty typeEvent wins over eventClass. The eventClass path only logs an error.
			// With neither set, nothing happens.
			if(!string.IsNullOrEmpty(typeEvent))
			{
				vm.movieClip.dispatchEvent(new CEvent(typeEvent));
			}
			else if(eventClass != null)
			{
				Debug.LogError("DispatchEventActionOP.eventClass not implemented!");
			}
		}
	}
}
