// Stand-in for the WinForms user-control library's GenericUserControl (ZalrevelUserControls): the base
// of its dockable controls, holding the look and docking settings the hosts give it.
using System.Drawing;
using System.Windows.Forms;
using NetClientLib;

namespace ZalrevelUserControls
{
    public class GenericUserControl : UserControl
    {
        public enum DisplayStyleEnum { CommentControl }

        public DisplayStyleEnum DisplayStyle { get; set; }
        public bool PaintBevel { get; set; }
        public bool PaintGradient { get; set; }
        public Color BaseColor { get; set; }
        public Color GradientColorStart { get; set; }
        public Color GradientColorEnd { get; set; }
        public int CornerRadius { get; set; }
        public string DisplayName { get; set; }
        public bool ShowCaptionBarButtons { get; set; }
        public bool ShowWarning { get; set; }
        public bool ToolStripEnable { get; set; }
        public bool LinkboxDisconnected { get; set; }
        public bool AllowUndock { get; set; }
        public bool Undocked { get; set; }
        public Control OriginalControl { get; set; }
        public bool IsTabbed { get; set; }
        public bool IsActiveTab { get; set; }
        public int TabLeft { get; set; }

        public bool Hidden
        {
            get => !Visible;
            set => Visible = !value;
        }

        /// <summary>A paused control takes no input.</summary>
        public bool Paused
        {
            get => !Enabled;
            set => Enabled = !value;
        }

        // The session steps a host drives a docked control through; a control that works on the
        // simulator's parameters overrides them.
        public virtual void ConnectionObtained(INetClient connection)
        {
        }

        public virtual void SetupParameters()
        {
        }

        public virtual void PrepareToClose()
        {
        }

        public virtual void UpdateGUIFromCapabilities()
        {
        }
    }
}
