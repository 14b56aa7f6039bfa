/*
 * Wraps a theme view model in a pane and forwards container calls to it: SetupParameters,
 * SessionReadyToStart, SetPaused, UpdateGUIFromCapabilities and SaveTheme each go through the
 * ViewModel property, which creates the model on first access. Content reads the field directly,
 * so it stays null until one of those calls has run.
 */
using System.Windows.Controls;
using NetClientLib;
using ZalrevelUtil;
using ZalrevelUserControlsWPF.ThemeView;

namespace InstructorApplication
{
  internal class ThemeControlPane : PaneBase, IParameterContainer, IPaneContent
  {
    public static readonly string PANE_ID = "ThemeControl";
    private ThemeView_VM viewModel;
    private ThemeView_VM ViewModel
    {
      get
      {
        // Lazy creation: CreateViewModel assigns through the setter, so the next read returns the
        // new instance.
        if (viewModel == null)
        {
          CreateViewModel();
        }

        return viewModel;
      }
      set
      {
        viewModel = value;
      }
    }

    public object Content
    {
      get
      {
        return viewModel;
      }
    }

    public ThemeControlPane()
    {
      ContentId = PANE_ID;
    }

    private void CreateViewModel()
    {
      ViewModel = new ThemeView_VM();
    }

    #region IParameterContainer Members

    public void ConnectionObtained(INetClient con)
    {
    }

    #endregion

    #region IParameterContainer Members
    protected override void VisibilityChanged(bool isVisible)
    {
    }

    public void SetupParameters()
    {
      ((ZalrevelUserControlsWPF.Base_VM)ViewModel).SetupParameters();
    }

    public void SessionReadyToStart()
    {
      ViewModel.SessionReadyToStart();
    }

    public void SetPaused(bool paused)
    {
      ViewModel.PauseChanged(paused);
    }

    public void PrepareToClose()
    {
      
    }

    public void UpdateGUIFromCapabilities()
    {
      ViewModel.UpdateGUIFromCapabilities();
    }

    public void SaveTheme()
    {
      ViewModel.SaveTheme();
    }
    #endregion
  }
}
