/*
 * Hosts the WPF LocalPCStatus control as a pane. The control is created lazily and wrapped through
 * SetAutoResize to form Content. Parameter setup and closing go to the shared
 * Manikin_PC_StatusManager singleton rather than to the control, and closing stops its client info
 * polling. The pane is never GUI-locked; pausing disables the control and unpausing enables it
 * again.
 */
using ZalrevelUserControlsWPF.Manikin_PC_Status;
using NetClientLib;
using System.Windows.Controls;

namespace InstructorApplication
{
  class LocalPCStatusPane : PaneBase, IParameterContainer, IPaneContent
  {
    LocalPCStatus userControl;
    object content;

    LocalPCStatus UserControl
    {
      get
      {
        if (userControl == null)
          CreateUserControl();
        return userControl;
      }

      set
      {
        userControl = value;
      }
    }

    /// <summary>
    /// Content stays null until the control is created, either by reading UserControl or by calling
    /// SetupParameters.
    /// </summary>
    public object Content
    {
      get 
      {
        return content;
      }
    }

    public LocalPCStatusPane()
    {
      ContentId = "LocalPCStatus";
    }
    
    void CreateUserControl()
    {
      UserControl = new LocalPCStatus();
      content = SetAutoResize(UserControl);
    }

    public void ConnectionObtained(INetClient con)
    {
    }

    protected override void VisibilityChanged(bool isVisible)
    {
    }
    
    public void SetupParameters()
    {
      if (userControl == null)
        CreateUserControl();
      Manikin_PC_StatusManager.Instance.SetupParameters();
    }

    public void SetPaused(bool paused)
    {
      UserControl.IsEnabled = !paused;
    }

    public void PrepareToClose()
    {
      Manikin_PC_StatusManager.Instance.StopClientInfoPoll();
    }
    
    public void UpdateGUIFromCapabilities()
    {
    }

    public override void UpdateGUILock()
    {
      IsGUILocked = false;
    }
  }
}
