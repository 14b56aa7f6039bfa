/*
 * Backs the session control pane with a bindable pause flag: SetPaused stores the value through
 * IsPaused, which raises a change notification so bound views update, and PauseText supplies the
 * localized title from resources. Most container hooks are empty, and the pane never locks its
 * GUI.
 */
using System.Resources;
using System.Windows.Controls;
using NetClientLib;
using System.Drawing.Imaging;
using System.Windows;
using InstructorApplication.Properties;
using ZalrevelUserControlsWPF;
using ZalrevelUserControlsPublic;
using ZalrevelUtil;

namespace InstructorApplication
{
  internal class SessionControlPane : PaneBase, IParameterContainer
  {

    private bool _isPaused;
    public bool IsPaused
    {
      get
      {
        return _isPaused;
      }
      set
      {
        _isPaused = value;
        // The notification comes after the field is stored so bindings read the new value; without
        // it, views keep showing the old pause state.
        NotifyPropertyChanged("IsPaused");
      }
    }

    public string PauseText
    {
      get
      {
        return Resources.TitlePauseText;
      }
    }

    public SessionControlPane()
    {
      ContentId = "SessionControl";
    }

    #region IParameterContainer Members

    public void ConnectionObtained(INetClient con)
    {
    }

    #endregion

    protected override void VisibilityChanged(bool isVisible)
    {
    }

    #region IParameterContainer Members


    public void SetupParameters()
    {

    }

    #endregion

    public void SetPaused(bool paused)
    {
      IsPaused = paused;
    }

    #region ParameterContainer Members


    public void PrepareToClose()
    {

    }
    #endregion


    #region IParameterContainer Members


    public void UpdateGUIFromCapabilities()
    {
      
    }

    #endregion

    public override void UpdateGUILock()
    {
      // Always false here, whatever state the base class is in.
      IsGUILocked = false;
    }

  }
}
