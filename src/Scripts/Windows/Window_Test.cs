namespace LorneRa
{
    /// <summary>
    /// 测试界面
    /// </summary>
    public class Window_Test : WindowBase
    {
    }
}
