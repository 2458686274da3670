using System.Linq;
using Xunit;

namespace Jobs.Tests
{
    /// <summary>The Android host: a sign-in kept across a restart (A2), Back leaving the app after its question (A5).</summary>
    public class HostTests
    {
        [Fact]
        public void SignInSurvivesRestart()
        {
            using var run = new AppRun();
            run.App(AppRun.SignIn);
            var again = run.App("menu");
            Assert.DoesNotContain("StarterCarouselPage", again);
            Assert.Contains("INS-0007", again);
        }

        [Fact]
        public void BackOnHomeAsksThenClosesTheApp()
        {
            using var run = new AppRun();
            var output = run.App(AppRun.SignIn.Concat(new[] { "back", "answer Si", "show" }).ToArray());
            Assert.Contains("Chiudi app", output);
            Assert.DoesNotContain("> show", output);
        }
    }
}
