namespace UI
{
    // The world boss event as the server reports it (activeState).
    public enum WORLD_BOSS_STATE { NONE = 0, OPEN = 1, CLOSE = 2 }

    // The battle buff bought for the next fight: none, the normal one or the super one (buffId).
    public enum BUFF_STATE { NONE = 0, ONCE = 1, ALL = 2 }

    // Steps of the world boss auto-fight loop.
    public enum WorldBossAutoFightState { NONE, AUTO_CD, WAIT_CD_BACK, FIGHT }
}
