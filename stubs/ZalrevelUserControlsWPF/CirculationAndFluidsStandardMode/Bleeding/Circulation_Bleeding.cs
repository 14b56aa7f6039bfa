// Stand-in for the WPF user-control library's older bleeding view, Circulation_Bleeding
// (ZalrevelUserControlsWPF.CirculationAndFluidsStandardMode.Bleeding): the same bleeding display, set
// up by its pane and without an attention cue.
namespace ZalrevelUserControlsWPF.CirculationAndFluidsStandardMode.Bleeding
{
    public class Circulation_Bleeding : BleedingView
    {
        public Circulation_Bleeding() : base(null)
        {
        }

        public void SetupParameters()
        {
            Listen();
        }
    }
}
