// The job tests' launcher for InstallerBindCountDownPage and EsitoCSSPage, which the app opens only after the
// licence server's unlock, which always refuses here. It starts the app as PrilaZa.Droid.Launcher does and passes
// the host's commands on, except two that push a page on the root page's Detail, as the app pushes them:
//   push bind <serial>                    new InstallerBindCountDownPage(serial), as CustomScanPage does
//   push sec <code> <idCloud> <model>     new EsitoCSSPage(code, idCloud, model), as InstallerBindCountDownPage does
using System;
using System.IO;
using System.Reflection;
using PrilaZa;
using PrilaZa.Views;
using Xamarin.Forms;

static class PageLauncher
{
    static void Main(string[] args)
    {
        Assembly.SetEntryAssembly(typeof(PrilaZa.Droid.Launcher).Assembly);
        Console.SetIn(new Commands(Console.In));
        PrilaZa.Droid.Launcher.Main(args);
    }

    class Commands : TextReader
    {
        readonly TextReader input;
        public Commands(TextReader input) { this.input = input; }

        public override string ReadLine()
        {
            var line = input.ReadLine();
            var w = line?.Trim().Split(' ');
            if (w?[0] != "push")
                return line;
            Console.WriteLine("> " + line);
            Device.BeginInvokeOnMainThread(() => ((RootPage)Application.Current.MainPage).Detail.Navigation.PushAsync(w[1] == "bind"
                ? new InstallerBindCountDownPage(w[2])
                : new EsitoCSSPage(w[2], int.Parse(w[3]), Enum.Parse<ModelloCentraleType>(w[4]))));
            return "show";
        }
    }
}
