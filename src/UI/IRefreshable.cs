/*
 * Two one-method contracts: Refresh, which takes no arguments, and Reposition, which takes a
 * Vector2.
 */
using UnityEngine;

namespace UI
{
    public interface IRefreshable
    {
        void Refresh();
    }

    public interface IReposition
    {
        void Reposition(Vector2 v);
    }
}
