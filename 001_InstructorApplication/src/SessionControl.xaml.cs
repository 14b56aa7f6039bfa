using System;
using System.Windows.Controls;
using ZalrevelUserControlsWPF;
using InstructorApplication.Properties;
using ZalrevelUtil;
using Lleap.Ui.Base.Bases.UserControls;

namespace InstructorApplication
{
  public partial class SessionControl : LleapBaseSpecialIotUserControl
  {
    public SessionControl()
    {
      InitializeComponent();
    }

    /// <summary>
    /// Sizes the session bar from the grid's aspect ratio. A ratio under 4 caps the bar at
    /// width/7.5, 4 to 10 at width/11, and 10 or more at the full height. The result is never below
    /// 15. Example: 300x100 gives aspect 3, so the bar is capped at 40.
    /// </summary>
    private void Grid_SizeChanged(object sender, System.Windows.SizeChangedEventArgs e)
    {
      var gr = sender as Grid;
     
      // A zero height gives an infinite aspect, which falls into the full-height branch.
      var aspect = gr.ActualWidth/gr.ActualHeight;

      bool widerThanAHumanRace = false;
      var minHeight = 15.0;
      if (aspect<10)
      {
        if(aspect<4)
        {//detta är ett väldigt skrymmande sessionsBar....
          minHeight = gr.ActualWidth/7.5;//gör så bredden inte helt ska täcka högren...
          widerThanAHumanRace = true;
        }
        else
        {
          minHeight = gr.ActualWidth / 11;//gör så bredden inte helt ska täcka högren...
        }
      }
      else
      {
        minHeight = gr.ActualHeight;
      }
      if (minHeight<15)
      {
        minHeight = 15;
      }
      _StackPanel.MaxHeight = minHeight;//inte större än denna höjden och hela bredden ska ta plats nu

      if (widerThanAHumanRace)//inte täcker en hel bredd utan endast 1/7 delen av hela rutan
      {
        // In a tall pane the pause view fills the height left under the bar, but never less than
        // 15.
        _PauseView.Height = Math.Max(15, gr.ActualHeight - minHeight);
      }
      else
      {
        _PauseView.Height = _StackPanel.ActualHeight;  
      }
      // Uses the bar's height from the last layout pass, since the new MaxHeight has not been
      // measured yet.
      _PauseView.MinHeight = _StackPanel.ActualHeight;
    }

    private void OpenInstallationButton_Click(object sender, System.Windows.RoutedEventArgs e)
    {
      // Runs the shared button handling before the dialog request is published.
      LocalClickEventHandler(sender, e);
      Messenger.Publish(EventEnum.OpenInstallationDialog);
    }

  }
}
