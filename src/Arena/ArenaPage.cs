using UI;

namespace Arena
{
    // The arena tournament page and its panels; ArenaController lays them out for each stage.
    public class ArenaPage : Page
    {
        public ArenaController arenaController;
        public YuanDetailWindow viewTeam;
        public ArenaLeftViewCtrl leftView;
        public ArenaBattleViewPage battleView;
        public ArenaHaixuanCtrl haixuan;
        public MyEnemyGroup enemyGroup;
        public RightLabelGroup rightLabel;
        public KillHeroPage killHero;

        public ArenaController show { get { return arenaController; } }
        public ArenaController info { get { return arenaController; } }

        protected override void DoOpen()
        {
            // The panels' links back to the page, as the prefab sets them.
            leftView.arenaPage = this;
            battleView.arenaPage = this;
            haixuan.parent = this;
            enemyGroup.arenaPage = this;
            rightLabel.parent = this;
            arenaController = new ArenaController(this);
            arenaController.Init();
        }
    }
}
