// Stand-in for the game server: a loopback HTTP server that answers the client's packets.
public static class ServerProgram
{
    public static int Main(string[] args)
    {
        return 0;
    }
}
