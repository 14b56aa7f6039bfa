// Stand-in for the CTG library's Obstetrics_VM (CtgGUI): the obstetrics view over the CTG library and
// the sound control; it asks its host to open the installation dialog through the action it is given.
using System;
using ZalrevelUserControls;

namespace CtgGUI
{
    public class Obstetrics_VM
    {
        private readonly CtgLibraryViewModel library;
        private readonly ISoundControl soundControl;
        private readonly Action openInstallationDialog;

        public Obstetrics_VM(CtgLibraryViewModel library, ISoundControl soundControl, Action openInstallationDialog)
        {
            this.library = library;
            this.soundControl = soundControl;
            this.openInstallationDialog = openInstallationDialog;
        }

        public void SetupParameters()
        {
        }

        public void SessionStarting()
        {
        }
    }
}
