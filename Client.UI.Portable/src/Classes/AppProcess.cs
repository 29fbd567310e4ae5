using Client.UI.Portable.Interfaces;

namespace Client.UI.Portable.Classes
{
    /// <summary>
    /// Whether the main window is in the foreground
    /// </summary>
    public class AppProcess : IAppProcess
    {
        public bool IsActive { get; set; }
    }
}
