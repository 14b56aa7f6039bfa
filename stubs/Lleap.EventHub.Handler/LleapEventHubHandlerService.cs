// Stand-in for the event hub handler library's service (Lleap.EventHub.Handler): the application only
// creates it and hands it on to the panes and dialogs that take it.
namespace Lleap.EventHub.Handler.Services.LleapEventHubHandler
{
    public class LleapEventHubHandlerService
    {
    }
}
