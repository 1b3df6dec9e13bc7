using System.Windows.Forms;

namespace DRAVEVIO.Robotics.Paint.TPU
{
    /// <summary>
    /// A modal pop-up over the pendant; a screen shows it with TpuShowPopup and gets it back in
    /// TpuPopupFinished.
    /// </summary>
    public class TpuPopupBase : Form
    {
    }
}
