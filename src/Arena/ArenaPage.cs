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
            arenaController = new ArenaController(this);
            arenaController.Init();
        }
    }
}
