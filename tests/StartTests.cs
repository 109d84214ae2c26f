/*
 * The splash scene stays loaded at 2.9 s and gives way to the menu scene, with its starting
 * screen, by 3.1 s. The rate, privacy and mail calls are checked only by the OpenURL lines they
 * write to the captured console output.
 */
using UnityEngine;
using Xunit;

public class StartTests : Play
{
    [Fact]
    public void SplashOpensTheMenuThreeSecondsIn()
    {
        Wait(2.9f);
        Assert.Equal(0, Application.loadedLevel);
        Wait(0.2f);
        Assert.Equal(1, Application.loadedLevel);
        Assert.True(On("StartingScreen"));
    }

    [Fact]
    public void LinksOpenTheirAddresses()
    {
        var menu = ToMenu();
        menu.RateUs();
        menu.PrivacyPolicy();
        Script<SendMailClass>().sendEMailToSingleRecipient();
        Script<SendMailClass>().sendEMailToMultypleRecipient();
        Assert.Contains("OpenURL: https://play.google.com/store/apps/details?id=com.example.sniperapp\n", Said());
        Assert.Contains("OpenURL: https://privacy.example/privacy-policy/\n", Said());
        Assert.Contains("OpenURL: mailto:feedback@mail.example?subject=Feedback%20of%20Sniper%20-%20Shoot%20to%20Kill&body=Place%20your%20feedback\n", Said());
        // Only the start of this address is compared, so the rest of the text after the subject is
        // not checked.
        Assert.Contains("OpenURL: mailto:first@mail.example,second@mail.example,?subject=Feedback%20of%20Sniper", Said());
    }
}
