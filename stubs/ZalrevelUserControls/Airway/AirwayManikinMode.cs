// Stand-in for the WinForms user-control library's airway namespace (ZalrevelUserControls.Airway): the
// modes an airway manikin picture is wired in.
namespace ZalrevelUserControls.Airway
{
    public enum AirwayManikinMode
    {
        Standard
    }
}
