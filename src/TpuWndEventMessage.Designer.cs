using System.ComponentModel;

using DRAVEVIO.Robotics.Paint.TPU.Controls;
using DRAVEVIO.Robotics.Paint.Logging;

namespace DRAVEVIO.Robotics.Paint.TPU.Screens.EventLog
{
    public partial class TpuWndEventMessage
    {
        #region private fields
        private System.ComponentModel.IContainer components = null;
        #endregion

        #region Clean up any resources being used.
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
		{
            if (disposing && (null != components))
            {
				components.Dispose();
            }

			base.Dispose(disposing);
		}
		#endregion

		#region Component Designer generated code
		/// <summary>
		/// Initialize Designer
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.SuspendLayout();

			// Window
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.BackColor = System.Drawing.Color.White;
			this.Font = new System.Drawing.Font("Tahoma", 10F);
			this.Name = "TpuWndEventMessage";
			this.Size = new System.Drawing.Size(320, 192);
			this.ResumeLayout(false);
		}
		#endregion Component Designer generated code
	} // end of public class TpuWndEventMessage
} //end of namespace DRAVEVIO.Robotics.Paint.TPU.Screens.EventLog
