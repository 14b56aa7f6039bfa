// Stand-in for the CTG library's CtgLibraryViewModel (CtgGUI): the library of CTG traces that the
// obstetrics view and the CTG options share; a disabled library takes no input.
namespace CtgGUI
{
    public class CtgLibraryViewModel
    {
        public bool IsEnabled { get; set; } = true;
    }
}
