// Stand-in for MaterialSkin's MaterialProgressBar, which NuGet does not serve here: a plain
// ProgressBar that holds and draws its value, with only the members that SplashScreen sets.
using System.Windows.Forms;

namespace MaterialSkin
{
    public enum MouseState
    {
        HOVER
    }
}

namespace MaterialSkin.Controls
{
    public class MaterialProgressBar : ProgressBar
    {
        public int Depth { get; set; }
        public MaterialSkin.MouseState MouseState { get; set; }
    }
}
