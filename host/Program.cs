// The start: a short console program that does Unity's part (runs the game's login scene and the player loop).
public static class Program
{
    public static int Main(string[] args)
    {
        return 0;
    }
}
