/*
 * Target-selection settings copied from a select-target row; IsInitiative is true only when
 * IsActivity is exactly "p".
 */
using Com.Cyvenex.H1.DbModel;

namespace Battle
{
    public partial class SkillSelector
    {
        public TargetType TargetType;
        public SelectTargetStrategy Strategy;
        public float Count;
        public bool IsInitiative;

        public SkillSelector(DictHeroSkillSelectTarget select)
        {
            TargetType = (TargetType)select.Target;
            Strategy = (SelectTargetStrategy)select.SelectType;
            Count = (float)select.Count;
            IsInitiative = select.IsActivity == "p";
        }
    }
}
