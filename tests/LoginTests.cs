/*
 * Checks the login screen. A good login moves to scene 1 and keeps the balance, agent id and
 * player name, and a login before the first draw opens scene 4. Wrong passwords and version
 * mismatches are refused, a different user wipes the previous user's receipts and kept values, and
 * the screen's buttons act.
 */
using TMPro;
using UnityEngine;
using Xunit;

namespace Tests;

public class LoginTests : Play
{
    [Fact]
    public void GoodLoginKeepsBalanceAgentAndIdThenOpensTheBoard()
    {
        AwayFromDraw();
        // A password holding & and + must still match.
        Server.UserOf("1001").password = "12&3+4";
        Login(password: "12&3+4", wait: 2);
        Assert.Equal(1, Scene);
        Assert.Equal(10000f, kickStart.mainMoney);
        Assert.Equal("AG01", loginID.sponsorId);
        Assert.Equal("1001", PlayerPrefs.GetString("playerName"));
    }

    [Fact]
    public void BeforeTheFirstDrawTheClosedScreenShows()
    {
        // Hour 6 is before the first draw; the finally sets hour 12 again so later tests start
        // during play.
        Clock.At(6);
        try
        {
            Login(wait: 2);
            Assert.Equal(4, Scene);
        }
        finally { Clock.At(12); }
    }

    [Fact]
    public void RefusedLogins()
    {
        Login("1001", "wrong", 1);
        Assert.True(Shown("login/exclam"));
        Assert.Equal("", PlayerPrefs.GetString("playerName"));

        // A server version different from Application.version brings up the update prompt.
        Server.Version = "2.0";
        Login(wait: 1);
        Assert.True(Shown("login/updateVersion"));
        Assert.Equal("", PlayerPrefs.GetString("playerName"));

        Server.Version = Application.version;
        // With the versions equal again, an empty password keeps the app on scene 0.
        Do("type login/passwordId", "click login/enter", "wait 1");
        Assert.False(Shown("login/updateVersion"));
        Assert.Equal(0, Scene);
    }

    [Fact]
    public void AnotherUserClearsReceiptsKeptValuesAndPrefs()
    {
        PlayerPrefs.SetString("playerName", "1002");
        PlayerPrefs.SetString("thousandAdv", "123");
        // The prefs still name 1002, so logging in as 1001 must delete this receipt.
        var receipt = Path.Combine(Data, "printHistory", "thousand", "1(1_00(20(.pdf");
        File.WriteAllText(receipt, "");
        var kept = Find<allval>("allVal");
        kept.lastBelnorio = "5550001";
        Login(wait: 1);
        Assert.False(File.Exists(receipt));
        Assert.Equal("", kept.lastBelnorio);
        Assert.Equal("", PlayerPrefs.GetString("thousandAdv"));
        Assert.Equal("1001", PlayerPrefs.GetString("playerName"));
    }

    [Fact]
    public void LoginScreenButtons()
    {
        Do("click login/numKeyboard");
        Assert.Equal(TouchScreenKeyboardType.NumberPad, Find<TMP_InputField>("login/logId").keyboardType);
        Do("click login/indiaTime", "click login/exit");
        Assert.True(Engine.QuitRequested);
        Do("click login/reports");
        Assert.Equal(2, Scene);
    }
}
