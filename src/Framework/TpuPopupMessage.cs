/*
 * Builds a small fixed dialog with a text label and up to two buttons, Yes and No. Clicking either
 * stores it in Result and closes the dialog with OK. A screen shows it through TpuShowPopup and
 * reads Result in TpuPopupFinished.
 */
#region Using Directives

using DRAVEVIO.Robotics.Paint.Resources;
using System.Drawing;
using System.Windows.Forms;

#endregion Using Directives

namespace DRAVEVIO.Robotics.Paint.TPU
{
    /// <summary>
    /// A question with Yes and/or No buttons; the button pressed is the Result.
    /// </summary>
    public class TpuPopupMessage : TpuPopupBase
    {
        /// <summary>
        /// Holds the enum's zero value until a button is clicked.
        /// </summary>
        private Buttons _result;

        public TpuPopupMessage(string text, Buttons buttons, Buttons defaultButton)
        {
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ControlBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(280, 100);
            Label label = new Label();
            label.Text = text;
            label.Bounds = new Rectangle(10, 10, 260, 50);
            Controls.Add(label);

            // Buttons fill from the right edge, 90 apart: No takes x 190 to 270 and Yes 100 to
            // 180, while a lone Yes takes the right slot.
            int right = 270;
            foreach (Buttons button in new Buttons[] { Buttons.No, Buttons.Yes })
            {
                // A button missing from the flag set is skipped and takes no slot.
                if ((buttons & button) == 0)
                    continue;
                Button control = new Button();
                control.Name = button == Buttons.Yes ? "Yes" : "No";
                control.Text = ResourceManager.Instance.GetString(control.Name);
                control.Bounds = new Rectangle(right - 80, 65, 80, 26);
                right -= 90;
                control.Click += delegate
                {
                    _result = button;
                    DialogResult = DialogResult.OK;
                };
                Controls.Add(control);
                // The default button gets the focus when the dialog opens.
                if (button == defaultButton)
                    ActiveControl = control;
            }
        }

        public Buttons Result
        {
            get { return _result; }
        }
    }
}
