/*
 * Launches a fresh tablet install with no saved data. It checks that the disclaimer shows the
 * title and terms-button text from the server's labels. The labels are read from the server's
 * state before launch, so the expectation follows whatever the server sends.
 */
using AndroidStandIn;
using Xunit;

namespace EvriNia.Tests
{
    /// <summary>
    /// The start: the app launched through MainActivity on the Android device stand-in.
    /// </summary>
    [Collection("app")]
    public class StartTests
    {
        private readonly ContentApiFixture api;

        public StartTests(ContentApiFixture api) => this.api = api;

        [Fact]
        public void AFreshInstallOpensOnTheDisclaimerWithTheLabelsTheServerSent()
        {
            var labels = api.State.Labels()["LabelsPage"]["DisclamerPageLabels"];
            using (var device = new VirtualDevice("tablet"))
            {
                device.Launch();

                Assert.True(device.WaitFor(screen => screen.Contains("> DisclaimerPage")), device.Show());
                var shown = device.Show();
                Assert.Contains("label: " + (string)labels["TitleTermsAndConditions"], shown);
                Assert.Contains("button: [" + (string)labels["ButtonTermsAndConditions"] + "]", shown);
            }
        }
    }
}
