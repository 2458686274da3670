using System.Linq;

namespace PrilaZa.Droid
{
    /// <summary>
    /// Starts the head on the Android host stand-in, as Android starts the app: it creates the
    /// activity declared with [Activity] (MainActivity), gives it an Intent whose extras come from
    /// the command line (key=value), runs its lifecycle and then
    /// the text loop that reads commands from standard input.
    /// </summary>
    public static class Launcher
    {
        public static void Main(string[] args)
        {
            var activity = new MainActivity();
            foreach (var arg in args.Select(a => a.Split('=', 2)).Where(a => a.Length == 2))
                activity.Intent.PutExtra(arg[0], arg[1]);
            activity.Run();
        }
    }
}
