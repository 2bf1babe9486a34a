/*
 * Holds fixed strings for the external pages the game links to, such as rating and more games.
 */
namespace LorneRa
{
    /// <summary>
    /// 外部链接
    /// </summary>
    public static class AppConst
    {
        public const string LikeUrl = "https://www.taptap.com/";       //评价
        public const string MoreGameUrl = "https://www.taptap.com/";   //更多游戏
        public const string TapTapUrl = "https://www.taptap.com/";
        public const string WeiBoUrl = "https://weibo.com/";
    }
}
