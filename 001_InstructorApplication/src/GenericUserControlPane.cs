/*
 * Wraps a WinForms GenericUserControl in a dockable pane and passes connection, parameter setup,
 * pause, close and capability calls straight to it. The pane's content id comes from the control's
 * Name, and Control hands out the same instance for WinForms hosting.
 */
using ZalrevelUserControls;
using NetClientLib;
using System.Windows.Controls;

namespace InstructorApplication
{
  class GenericUserControlPane : PaneBase, IParameterContainer, IWinFormsPane
  {
    GenericUserControl content;

    public GenericUserControl GUC { get { return content; } }
    public System.Windows.Forms.Control Control { get { return content; } }

    public GenericUserControlPane(GenericUserControl content)
    {
      this.content = content;
      ContentId = content.Name;
    }

    public void ConnectionObtained(INetClient con)
    {
      content.ConnectionObtained(con);
    }

    protected override void VisibilityChanged(bool isVisible)
    {
    }

    public void SetupParameters()
    {
      content.SetupParameters();
    }

    public void SetPaused(bool paused)
    {
      content.Paused = paused;
    }

    public void PrepareToClose()
    {
      content.PrepareToClose();
    }
    
    public void UpdateGUIFromCapabilities()
    {
      content.UpdateGUIFromCapabilities();
    }

    public override void UpdateGUILock()
    {
      // A CommentControl is never locked, so it stays usable whatever the base lock state is. The
      // lock result then sets Enabled on the wrapped control.
      if (content is CommentControl)
        IsGUILocked = false;
      else
        base.UpdateGUILock();
      content.Enabled = !IsGUILocked;
    }
  }
}
