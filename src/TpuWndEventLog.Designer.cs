using DRAVEVIO.Robotics.Paint.TPU.Controls;

namespace DRAVEVIO.Robotics.Paint.TPU.Screens.EventLog
{
    public partial class TpuWndEventLog
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.gridMessages = new TpuGrid();
            this.SuspendLayout();
            // 
            // gridMessages
            // 
            this.gridMessages.BackColor = System.Drawing.Color.White;
            this.gridMessages.Background = System.Drawing.Color.White;
            this.gridMessages.BorderFrame = DRAVEVIO.Robotics.Paint.TPU.Controls.BorderFrame.None;
            this.gridMessages.Column = 0;
            this.gridMessages.ColumnsHeader = 0;
            this.gridMessages.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridMessages.DoubleBuffered = true;
            this.gridMessages.Location = new System.Drawing.Point(0, 0);
            this.gridMessages.Name = "gridMessages";
            this.gridMessages.Row = 0;
            this.gridMessages.RowsHeader = 0;
            this.gridMessages.ScrollBars = DRAVEVIO.Robotics.Paint.TPU.Controls.TpuScrollableControlBase.enumScrollBars.None;
            this.gridMessages.Size = new System.Drawing.Size(320, 192);
            this.gridMessages.TabIndex = 1;
            this.gridMessages.Transparent = true;
            this.gridMessages.WholeLineSelection = true;
            this.gridMessages.OnEnter += new TpuGrid.TpuGrid_OnEnter(this.gridMessages_OnEnter);
            // 
            // TpuWndEventLog
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.Controls.Add(this.gridMessages);
            this.Name = "TpuWndEventLog";
            this.Size = new System.Drawing.Size(320, 192);
            this.ResumeLayout(false);

        }

        #endregion

        private TpuGrid gridMessages;
    }
}
