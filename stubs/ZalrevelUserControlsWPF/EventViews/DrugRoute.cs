// Stand-in for the WPF user-control library's drug route (ZalrevelUserControlsWPF.EventViews): one way a
// drug may be given, e.g. IV.
namespace ZalrevelUserControlsWPF.EventViews
{
    public class DrugRoute
    {
        public string Route { get; }

        public DrugRoute(string route)
        {
            Route = route;
        }
    }
}
