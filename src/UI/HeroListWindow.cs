using UnityEngine;
using System.Collections;

namespace UI
{
    /// <summary>
    /// Page for the hero list. DoOpen builds the rows; the other hooks are placeholders apart from the
    /// deferred Reposition.
    /// </summary>
    public partial class HeroListWindow : Page, IRefreshable, IReposition
    {
        public HeroListWindow()
        {
        }
        void Start()
        {
        }

        // Update is called once per frame
        void Update()
        {
        }

        protected override void DoOpen()
        {
            base.DoOpen();
            BuildRows();
        }

        protected override void DoClose()
        {
        }

        public void Refresh()
        {
        }

        public void ForceRefresh()
        {
        }

        public void Reposition(Vector2 v)
        {
        }

        /// <summary>
        /// Waits one frame before repositioning, so it must be started as a coroutine.
        /// </summary>
        public IEnumerator Reposition_IEnumerator(Vector2 v)
        {
            yield return 0;
            Reposition(v);
        }
    }
}
