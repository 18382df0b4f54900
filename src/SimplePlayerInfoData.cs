/// <summary>
/// Holds a player's career name, rank and nickname as given to the constructor.
/// </summary>
public class SimplePlayerInfoData
{
    public string CareerName;
    public int Rank;
    public string Nickname;
    public SimplePlayerInfoData( string careerName, int rank, string nickname)
    {
        CareerName = careerName;
        Rank = rank;
        Nickname = nickname;
    }

}
