/*
 * Modal WinForms dialog wrapping a CommentControl for writing a comment. The constructor restyles
 * the control after InitializeComponent and subscribes to its close notification, which OnClose
 * turns into a DialogResult before closing the form. Callers can preload text with
 * SetPresetComment and move focus with FocusTextBox before showing it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using ZalrevelUserControls;

using Lleap.EventHub.Handler.Services.LleapEventHubHandler;
using Lleap.Ui.Base.Bases.Forms;

namespace InstructorApplication
{
    public class AddCommentDialog : LleapBaseForm
    {
        private IContainer components;
        private ImageList moodImages;
        private CommentControl commentControl1;

        public AddCommentDialog(LleapEventHubHandlerService lleapEventHubHandlerService) : base(lleapEventHubHandlerService)
        {
            // This must run first, because the settings below overwrite designer values; for
            // example AllowCloseAfterPost is false in InitializeComponent and true here, so
            // posting can close the dialog.
            this.InitializeComponent();
            this.commentControl1.PaintBevel = false;
            this.commentControl1.PaintGradient = false;
            this.commentControl1.DisplayStyle = GenericUserControl.DisplayStyleEnum.CommentControl;
            this.commentControl1.BackColor = Color.White;
            this.commentControl1.AllowCloseAfterPost = true;
            this.commentControl1.OnClose += this.OnClose;
        }

        public void FocusTextBox()
        {
            this.commentControl1.FocusTextBox();
        }

        private void OnClose(bool ok)
        {
            if (ok) DialogResult = DialogResult.OK;
            else
            {
                // On cancel, KeyboardLib.IgnoreNextKeys is called before the result is set.
                KeyboardLib.IgnoreNextKeys();
                DialogResult = DialogResult.Cancel;
            }
            this.Close();
        }

        public void SetPresetComment(String presetComment)
        {
            this.commentControl1.SetPresetComment(presetComment);
        }
        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // components owns the ImageList created in InitializeComponent, so disposing it
                // also releases the mood images.
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InstructorApplication.AddCommentDialog));
            this.moodImages = new System.Windows.Forms.ImageList(this.components);
            this.commentControl1 = new ZalrevelUserControls.CommentControl();
            this.SuspendLayout();
            // 
            // moodImages
            // 
            this.moodImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("moodImages.ImageStream")));
            this.moodImages.TransparentColor = System.Drawing.Color.Transparent;
            this.moodImages.Images.SetKeyName(0, "icon negative.png");
            this.moodImages.Images.SetKeyName(1, "icon neutral.png");
            this.moodImages.Images.SetKeyName(2, "icon positive.png");
            // 
            // commentControl1
            // 
            this.commentControl1.AllowCloseAfterPost = false;
            this.commentControl1.AllowUndock = false;
            resources.ApplyResources(this.commentControl1, "commentControl1");
            this.commentControl1.BackColor = System.Drawing.Color.White;
            this.commentControl1.BaseColor = System.Drawing.Color.Transparent;
            this.commentControl1.CornerRadius = 6;
            this.commentControl1.DisplayName = null;
            this.commentControl1.DisplayStyle = ZalrevelUserControls.GenericUserControl.DisplayStyleEnum.CommentControl;
            this.commentControl1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.commentControl1.GradientColorEnd = System.Drawing.Color.Empty;
            this.commentControl1.GradientColorStart = System.Drawing.Color.Empty;
            this.commentControl1.Hidden = false;
            this.commentControl1.IsActiveTab = false;
            this.commentControl1.IsTabbed = false;
            this.commentControl1.LinkboxDisconnected = false;
            this.commentControl1.Name = "commentControl1";
            this.commentControl1.OriginalControl = null;
            this.commentControl1.PaintBevel = false;
            this.commentControl1.PaintGradient = false;
            this.commentControl1.Paused = false;
            this.commentControl1.ShowCaptionBarButtons = false;
            this.commentControl1.ShowWarning = false;
            this.commentControl1.TabLeft = 12;
            this.commentControl1.ToolStripEnable = true;
            this.commentControl1.Undocked = false;
            // 
            // AddCommentDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = InstructorApplication.Properties.Resources.DialogBackground;
            this.Controls.Add(this.commentControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AddCommentDialog";
            this.ResumeLayout(false);

        }
        #endregion
    }
}
