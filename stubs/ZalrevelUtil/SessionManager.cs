// Stand-in for the util library's SessionManager (ZalrevelUtil): holds the running session's manikin
// type, which the host sets when the session starts.
using Zalrevel.ManikinCapabilitiesLib.Enumerations;

namespace ZalrevelUtil
{
    public class SessionManager
    {
        private static readonly SessionManager instance = new SessionManager();

        public static SessionManager get()
        {
            return instance;
        }

        public ManikinNameEnum ManikinType { get; set; }

        /// <summary>
        /// The name of the parameter list that this application works on for the given base list; the
        /// instructor application works on the base list itself.
        /// </summary>
        public static string GetApplicationParameterListName(string name)
        {
            return name;
        }
    }
}
