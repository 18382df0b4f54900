// Stand-in for the uniSWF plug-in (pumpkin.events): events and their dispatch on display objects.
using System;
using System.Collections.Generic;

namespace pumpkin.events
{
	public class CEvent
	{
		public string type;
		public bool bubbles;
		public bool cancelable;
		public object target;
		public object currentTarget;

		public CEvent(string type, bool bubbles = false, bool cancelable = false)
		{
			this.type = type;
			this.bubbles = bubbles;
			this.cancelable = cancelable;
		}
	}

	public class LayoutGUIEvent : CEvent
	{
		public const string LAYOUT_GUI = "layoutGUI";

		public LayoutGUIEvent(bool bubbles, bool cancelable) : base(LAYOUT_GUI, bubbles, cancelable) { }
	}

	public class EventDispatcher
	{
		private readonly Dictionary<string, List<Action<CEvent>>> listeners = new Dictionary<string, List<Action<CEvent>>>();

		public void addEventListener(string type, Action<CEvent> listener)
		{
			List<Action<CEvent>> list;
			if (!listeners.TryGetValue(type, out list)) listeners[type] = list = new List<Action<CEvent>>();
			if (!list.Contains(listener)) list.Add(listener);
		}

		public void dispatchEvent(CEvent e)
		{
			if (e.target == null) e.target = this;
			e.currentTarget = this;
			List<Action<CEvent>> list;
			if (!listeners.TryGetValue(e.type, out list)) return;
			foreach (Action<CEvent> listener in list.ToArray()) listener(e);
		}
	}
}
