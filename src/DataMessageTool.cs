/*
 * Maps each DataMessage to a list of handlers. AddMessage calls every handler registered for that
 * message in registration order and passes each the same parameter. A message with no handlers is
 * dropped.
 */
using System;
using System.Collections.Generic;

public static class DataMessageTool
{
    private static readonly Dictionary<DataMessage, List<Action<object>>> m_handlers = new Dictionary<DataMessage, List<Action<object>>>();

    public static void AddHandler(DataMessage message, Action<object> handler)
    {
        List<Action<object>> list;
        if (!m_handlers.TryGetValue(message, out list))
        {
            list = new List<Action<object>>();
            m_handlers.Add(message, list);
        }
        // The begin-game build registers its handlers again on each build; one is kept.
        if (!list.Contains(handler)) list.Add(handler);
    }

    public static void AddMessage(DataMessage message, object param = null)
    {
        List<Action<object>> list;
        if (!m_handlers.TryGetValue(message, out list)) return;
        // Iterates over a copy, so a handler may register handlers without breaking the loop; ones
        // added during the call run only on the next message.
        foreach (Action<object> handler in list.ToArray()) handler(param);
    }
}
