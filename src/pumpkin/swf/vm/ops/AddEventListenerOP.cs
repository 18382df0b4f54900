/*
 * Hooks an event on the VM's clip, or on its named MovieClip child, so that each firing runs the
 * stateName frame ops against that clip.
 */
using System.Collections.Generic;
using UnityEngine;

using pumpkin.display;
using pumpkin.events;
using pumpkin.utils;

namespace pumpkin.swf.vm.ops
{
	public class AddEventListenerOP : SimpleActionOP
	{
		public string stateName;
		public string targetInstanceName;
		public string typeEvent;

		public AddEventListenerOP()
		{
		}

		public override void run(SimpleActionVM vm)
		{
			MovieClip container = vm.movieClip;
		
			if(!string.IsNullOrEmpty(targetInstanceName))
			{
				container = vm.movieClip.getChildByName<MovieClip>(targetInstanceName);
			}
			
			List<SimpleActionOP> list = vm.states;
			SafeHashtable consts = vm.constants;
			// If no child matches the name, container is null and no listener is added, with no
			// log.
			if(container != null)
			{
				container.addEventListener(typeEvent, DoEvent);
			}
			
			void DoEvent(CEvent e)
			{
				// The state is pushed before the frame runs and popped after it.
				vm.pushState(stateName);
				vm.runFrame(container, list, stateName, consts);
				vm.popState();
			}
		}
	}
}
