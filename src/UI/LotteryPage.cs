namespace UI
{
    public class LotteryPage : Page
    {
    }
}
