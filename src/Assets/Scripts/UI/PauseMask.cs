namespace LorneRa
{
    /// <summary>
    /// GameDataManager.GamePause 的第一个参数（时间缩放：0 停，1 走）
    /// </summary>
    public static class PauseMask
    {
        public const int Window = 1;    //界面关闭后游戏继续
    }
}
