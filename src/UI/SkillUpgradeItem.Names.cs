/*
 * _mBackgroundGo is a read-only name that returns addButton.
 */
using UnityEngine;

namespace UI
{
    public partial class SkillUpgradeItem
    {
        public GameObject _mBackgroundGo { get { return addButton; } }
    }
}
