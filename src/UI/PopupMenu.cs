/*
 * Records every tag passed to OnTagChangeHandler in a shared static list, in call order,
 * duplicates included.
 */
using System.Collections.Generic;

namespace UI
{
    public static class PopupMenu
    {
        public static readonly List<object> changedTags = new List<object>();

        public static void OnTagChangeHandler(object tag)
        {
            changedTags.Add(tag);
        }
    }
}
