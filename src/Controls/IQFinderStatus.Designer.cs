using System;
using System.Windows.Forms;

namespace IQFinder.Controls
{
    public class IQFinderStatus : StatusStrip
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private ToolStripStatusLabel statusText;
        private ToolStripProgressBar statusProgressBar;

        // Controls on other threads can only be updated by the thread that created them, which in our case is not the primary
        // thread. Therefore, we will need to use a delegate in this situation.
        private delegate void ShowStatusTextDelegate(string statusText);
        private delegate void SetProgressBarMaximumDelegate(Int32 maximum);
        private delegate void ShowProgressDelegate(Int32 progress);

        private ShowStatusTextDelegate showStatusTextDelegate;
        private SetProgressBarMaximumDelegate setProgressBarMaximumDelegate;
        private ShowProgressDelegate showProgressDelegate;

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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.statusText = new ToolStripStatusLabel();
            this.statusProgressBar = new ToolStripProgressBar();
            this.SuspendLayout();
            // 
            // statusText
            // 
            this.statusText.Name = "statusText";
            this.statusText.Size = new System.Drawing.Size(0, 17);
            // 
            // statusProgressBar
            // 
            this.statusProgressBar.MarqueeAnimationSpeed = 0;
            this.statusProgressBar.Name = "statusProgressBar";
            this.statusProgressBar.Size = new System.Drawing.Size(120, 16);
            this.statusProgressBar.Style = ProgressBarStyle.Marquee;
            this.statusProgressBar.Visible = false;
            // 
            // IQFinderStatus
            // 
            this.Items.AddRange(new ToolStripItem[] {
            this.statusText,
            this.statusProgressBar});
            this.ResumeLayout(false);

        }

        #endregion

        public IQFinderStatus()
        {
            this.InitializeComponent();

            this.showStatusTextDelegate = new ShowStatusTextDelegate(ShowStatusText);
            this.setProgressBarMaximumDelegate = new SetProgressBarMaximumDelegate(SetProgressBarMaximum);
            this.showProgressDelegate = new ShowProgressDelegate(ShowProgress);
        }

        /// <summary>
        /// This method is thread safe and creates and uses a delegate to update the status text if Invoke is required.
        /// </summary>
        /// <param name="status"></param>
        internal void ShowStatusText(String status)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(this.showStatusTextDelegate, status);
            }
            else
            {
                this.statusText.Text = status;
            }
        }

        /// <summary>
        /// This method is thread safe and creates and uses a delegate to update the progress bar maximum if Invoke is required.
        /// </summary>
        /// <param name="maximum"></param>
        internal void SetProgressBarMaximum(Int32 maximum)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(this.setProgressBarMaximumDelegate, maximum);
            }
            else
            {
                this.statusProgressBar.Maximum = maximum;
            }
        }

        /// <summary>
        /// This method is thread safe and creates and uses a delegate to show progress or hide the progress bar if Invoke is required.
        /// </summary>
        /// <param name="progress"></param>
        internal void ShowProgress(Int32 progress)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(this.showProgressDelegate, progress);
            }
            else
            {
                this.statusProgressBar.MarqueeAnimationSpeed = (progress >= 0 ? progress : 0);
                this.statusProgressBar.Visible = (progress > 0);

                if (progress > 0)
                {
                    this.Parent.Cursor = Cursors.WaitCursor;
                }
                else
                {
                    this.Parent.Cursor = Cursors.Default;
                }
            }
        }
    }
}
