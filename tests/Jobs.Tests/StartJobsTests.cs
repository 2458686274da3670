using System.Linq;
using Xunit;

namespace Jobs.Tests
{
    /// <summary>Jobs A1, A2, A4: the intro, sign-in and the side menu.</summary>
    public class StartJobsTests
    {
        [Fact]
        public void FirstStartShowsIntroThenSignInOpensRootWithMenu()
        {
            using var run = new AppRun();
            var output = run.App(AppRun.SignIn.Append("menu").ToArray());
            Assert.Contains("==== StarterCarouselPage ====", output);
            Assert.Contains("==== Login ====", output);
            Assert.Contains("INS-0007", output);
        }
    }
}
