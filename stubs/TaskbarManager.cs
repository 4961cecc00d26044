// Stand-in for the Windows API Code Pack's TaskbarManager, which NuGet does not serve here:
// there is no Windows taskbar on this machine, so the progress it is given goes nowhere.
namespace Microsoft.WindowsAPICodePack.Taskbar
{
    public class TaskbarManager
    {
        public static TaskbarManager Instance { get; } = new TaskbarManager();

        public void SetProgressValue(int currentValue, int maximumValue)
        {
        }
    }
}
