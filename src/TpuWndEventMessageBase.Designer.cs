using System.Drawing;
using System.ComponentModel;

using DRAVEVIO.Robotics.Paint.TPU.Controls;
using DRAVEVIO.Robotics.Paint.Logging;

namespace DRAVEVIO.Robotics.Paint.TPU.Screens.EventLog
{
    public partial class TpuWndEventMessageBase
    {
        #region private fields
        private System.ComponentModel.IContainer components = null;
        #endregion

        #region current-state
        public TpuTextBox tbDescription;
        private TpuPictureBox pbImage;
        private TpuLabel lblTime;
        private TpuLabel lblTitle;
        private TpuLabel lblID;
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
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.tbDescription = new DRAVEVIO.Robotics.Paint.TPU.Controls.TpuTextBox();
			this.pbImage = new DRAVEVIO.Robotics.Paint.TPU.Controls.TpuPictureBox();
			this.lblTime = new DRAVEVIO.Robotics.Paint.TPU.Controls.TpuLabel();
			this.lblTitle = new DRAVEVIO.Robotics.Paint.TPU.Controls.TpuLabel();
			this.lblID = new DRAVEVIO.Robotics.Paint.TPU.Controls.TpuLabel();
			this.SuspendLayout();
			// 
			// tbDescription
			// 
			this.tbDescription.Alignment = System.Drawing.StringAlignment.Near;
			this.tbDescription.BackColor = System.Drawing.Color.White;
			this.tbDescription.BorderFrame = DRAVEVIO.Robotics.Paint.TPU.Controls.BorderFrame.Bottom | DRAVEVIO.Robotics.Paint.TPU.Controls.BorderFrame.Left | DRAVEVIO.Robotics.Paint.TPU.Controls.BorderFrame.Right | DRAVEVIO.Robotics.Paint.TPU.Controls.BorderFrame.Top;
			this.tbDescription.DoubleBuffered = false;
			this.tbDescription.LineAlignment = System.Drawing.StringAlignment.Near;
			this.tbDescription.Location = new System.Drawing.Point(2, 45);
			this.tbDescription.Name = "tbDescription";
			this.tbDescription.ScrollBars = DRAVEVIO.Robotics.Paint.TPU.Controls.TpuScrollableControlBase.enumScrollBars.None;
			this.tbDescription.Size = new System.Drawing.Size(316, 145);
			this.tbDescription.TabIndex = 10;
			this.tbDescription.Text = "";
			this.tbDescription.Transparent = true;
			// 
			// pbImage
			// 
			this.pbImage.BackColor = System.Drawing.Color.White;
			this.pbImage.DoubleBuffered = false;
			this.pbImage.Location = new System.Drawing.Point(3, 18);
			this.pbImage.Name = "pbImage";
			this.pbImage.Size = new System.Drawing.Size(24, 24);
			this.pbImage.TabIndex = 8;
			this.pbImage.Text = "";
			this.pbImage.Transparent = true;
			// 
			// lblTime
			// 
			this.lblTime.Alignment = System.Drawing.StringAlignment.Far;
			this.lblTime.BackColor = System.Drawing.Color.White;
			this.lblTime.BorderFrame = DRAVEVIO.Robotics.Paint.TPU.Controls.BorderFrame.None;
			this.lblTime.DoubleBuffered = false;
			this.lblTime.Font = new System.Drawing.Font("Tahoma", 10F);
			this.lblTime.LineAlignment = System.Drawing.StringAlignment.Center;
			this.lblTime.Location = new System.Drawing.Point(125, 3);
			this.lblTime.Name = "lblTime";
			this.lblTime.Size = new System.Drawing.Size(180, 16);
			this.lblTime.TabIndex = 7;
			this.lblTime.Transparent = true;
			// 
			// lblTitle
			// 
			this.lblTitle.Alignment = System.Drawing.StringAlignment.Near;
			this.lblTitle.BackColor = System.Drawing.Color.White;
			this.lblTitle.BorderFrame = DRAVEVIO.Robotics.Paint.TPU.Controls.BorderFrame.None;
			this.lblTitle.DoubleBuffered = false;
			this.lblTitle.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			this.lblTitle.LineAlignment = System.Drawing.StringAlignment.Center;
			this.lblTitle.Location = new System.Drawing.Point(29, 18);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(276, 24);
			this.lblTitle.TabIndex = 9;
			this.lblTitle.Transparent = true;
			// 
			// lblID
			// 
			this.lblID.Alignment = System.Drawing.StringAlignment.Near;
			this.lblID.BackColor = System.Drawing.Color.White;
			this.lblID.BorderFrame = DRAVEVIO.Robotics.Paint.TPU.Controls.BorderFrame.None;
			this.lblID.DoubleBuffered = false;
			this.lblID.Font = new System.Drawing.Font("Tahoma", 10F);
			this.lblID.LineAlignment = System.Drawing.StringAlignment.Center;
			this.lblID.Location = new System.Drawing.Point(3, 3);
			this.lblID.Name = "lblID";
			this.lblID.Size = new System.Drawing.Size(120, 16);
			this.lblID.TabIndex = 6;
			this.lblID.Transparent = true;
			// 
			// TpuWndEventMessageBase
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this.tbDescription);
			this.Controls.Add(this.pbImage);
			this.Controls.Add(this.lblTime);
			this.Controls.Add(this.lblTitle);
			this.Controls.Add(this.lblID);
			this.Name = "TpuWndEventMessageBase";
			this.Size = new System.Drawing.Size(320, 192);
			this.ResumeLayout(false);
		}
		#endregion Component Designer generated code
	} //end of public partial class TpuWndEventMessageBase
} //end of namespace DRAVEVIO.Robotics.Paint.TPU.Screens.EventLog
