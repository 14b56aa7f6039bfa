// Stand-in for the CTG library's Obstetrics_VM (CtgGUI): the obstetrics view over the CTG library and
// the sound control. The stand-in's view (ObstetricsView) shows nothing, so it uses neither and never
// asks its host for the installation dialog.
using System;
using ZalrevelUserControls;

namespace CtgGUI
{
    public class Obstetrics_VM
    {
        public Obstetrics_VM(CtgLibraryViewModel library, ISoundControl soundControl, Action openInstallationDialog)
        {
        }

        public void SetupParameters()
        {
        }

        public void SessionStarting()
        {
        }
    }
}
