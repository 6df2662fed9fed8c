// Stand-in for the maker's HolyskyComm.tool.HSConsoleWindow: the debug console window (MainForm only declares a field of it).
namespace HolyskyComm.tool
{
    /// <summary>
    /// 调试控制台窗口(主窗体仅声明,未使用)
    /// </summary>
    public class HSConsoleWindow
    {
    }
}
