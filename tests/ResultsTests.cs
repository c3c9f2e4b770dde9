/*
 * Opens the reports scene from login and checks the thousand and 3D result lists for today, for
 * yesterday and for a year with no rows, then refresh and quit; a list that fails sends the app
 * back to login.
 */
using UnityEngine;
using Xunit;

namespace Tests;

public class ResultsTests : Play
{
    long Draw => GameServer.Server.DrawOf(Server.Now);
    static List<Transform> Rows(string path) => Find(path).transform.Cast<Transform>().ToList();

    [Fact]
    public void ResultsOnOpenByDateAndByGame()
    {
        AwayFromDraw();
        Do("click login/reports");
        Assert.Equal(2, Scene);
        // Today's list has one row per draw, from the day's first draw to the current one.
        var count = Draw - GameServer.Server.DrawOf(Server.Now.Date) + 1;
        Until(() => Rows("results/thousand/rows").Count == count);
        var today = Rows("results/thousand/rows").Select(r => r.GetComponent<magicResultPRef>()).ToList();
        Assert.Equal(count, today.Count);
        Assert.Equal(GameServer.Server.DrawTime(Draw).ToString("hh:mm tt"), today[0].time.text);
        Assert.All(GameServer.Server.ThousandResult(Draw), n => Assert.Contains(n, today[0].results.text));

        var yesterday = Server.Now.Date.AddDays(-1);
        // Dropdown options start at 0, hence the month and the day minus one.
        Do($"pick results/month {yesterday.Month - 1}", $"pick results/day {yesterday.Day - 1}", "click results/view", "wait 2");
        // A full day has 96 draws, the last at 11:45 PM.
        Assert.Equal(96, Rows("results/thousand/rows").Count);
        Assert.Equal("11:45 PM", Text("results/thousand/draws/current"));

        Do("click results/games/1", "wait 1");
        Assert.False(Shown("results/thousand"));
        var draws = Rows("results/3d/rows").Select(r => r.GetComponent<indiResultsSepOne>().nums.text).ToList();
        Assert.Equal(96, draws.Count);
        // Yesterday's last draw is the one just before today's first.
        var last = GameServer.Server.DrawOf(yesterday.AddDays(1)) - 1;
        Assert.Equal(GameServer.Server.DrawTime(last).ToString("h:mm tt") + "      " + GameServer.Server.ThreeDResult(last), draws[0]);
        Do("pick results/year 8", "click results/view", "wait 1");
        Assert.Empty(Rows("results/3d/rows"));

        Do("click results/games/0", "wait 2");
        Assert.True(Shown("results/thousand"));
        Assert.False(Shown("results/3d"));
        Do("click results/refresh");
        Assert.Equal(2, Scene);
        Do("click results/quit");
        Assert.True(Engine.QuitRequested);
    }

    [Fact]
    public void AFailedListGoesBackToLogin()
    {
        Do("click login/reports", "click results/games/1", "wait 1");
        Offline("click results/view", "wait 1");
        Assert.Equal(0, Scene);
    }
}
