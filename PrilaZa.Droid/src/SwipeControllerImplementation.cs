// The head's swipe-controller namespace that MainActivity imports. Swipe items (SwipeView, and
// the context actions of cells) are invoked by the host's renderer, so nothing more lives here.
namespace PrilaZa.Droid.SwipeControllerImplementation
{
}
