// Stand-in for the Umeng analytics SDK, a service these machines can't reach: it prints the start.
namespace Umeng
{
    public static class Analytics
    {
        public static void StartWithAppKeyAndChannelId(string appKey, string channelId) =>
            System.Console.WriteLine("analytics started: key " + appKey + ", channel " + channelId);
    }
}
