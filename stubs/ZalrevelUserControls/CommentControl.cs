// Stand-in for the WinForms user-control library's CommentControl (ZalrevelUserControls): a text box
// whose comment is posted to the simulator's session log; OnClose tells whether one was posted.
using System;
using System.Windows.Forms;
using NetClientLib;

namespace ZalrevelUserControls
{
    public class CommentControl : GenericUserControl
    {
        private readonly TextBox text = new TextBox { Multiline = true, Dock = DockStyle.Fill };

        /// <summary>When set, posting a comment also closes the control (OnClose(true)).</summary>
        public bool AllowCloseAfterPost { get; set; }

        public event Action<bool> OnClose;

        public CommentControl()
        {
            var post = new Button { Text = "Post", Dock = DockStyle.Right };
            var cancel = new Button { Text = "Cancel", Dock = DockStyle.Right };
            post.Click += (s, e) => Post();
            cancel.Click += (s, e) => OnClose?.Invoke(false);
            var buttons = new Panel { Dock = DockStyle.Bottom, Height = post.Height };
            buttons.Controls.Add(post);
            buttons.Controls.Add(cancel);
            Controls.Add(text);
            Controls.Add(buttons);
        }

        public void FocusTextBox()
        {
            text.Focus();
        }

        public void SetPresetComment(string comment)
        {
            text.Text = comment;
        }

        private void Post()
        {
            if (text.Text.Trim().Length == 0)
                return;
            NetClientManager.sGet().commentOccurred(text.Text);
            text.Clear();
            if (AllowCloseAfterPost)
                OnClose?.Invoke(true);
        }
    }
}
