/*
 * Lists the world boss auto modes: none, normal and ruby.
 */
namespace UI
{
    public enum WorldBossAutoType
    {
        NONE,
        NORMAL_AUTO,
        RUBY_AUTO,
    }
}
