/*
 * Follows the thousand board through a draw: the lock before the draw and the reload for the next
 * one, ticket scans for each status, a claim that pays only once, and the results panel for today,
 * a series, another date and month lengths. Draw and Api are looked up on every access, so after
 * the clock moves or the scene reloads they name the new draw and the new api object.
 */
using TMPro;
using UnityEngine;
using Xunit;

namespace Tests;

public class ThousandDrawTests : Play
{
    static apiMain Api => Find<apiMain>("thousand/api");
    /// <summary>
    /// This is null when no status image is set, which is the case after a winning scan.
    /// </summary>
    static string Status => Api.winImage.sprite?.name;
    long Draw => GameServer.Server.DrawOf(Server.Now);

    [Fact]
    public void BoardLocksBeforeTheDrawThenReloadsForTheNext()
    {
        Board();
        var next = Api.datevalue1;
        Assert.Matches(@"^\d\d:\d\d$", Text("thousand/timer"));
        Do("type thousand/board/0 10");
        // With 15.5 seconds left, the board locks within a second and drops its stakes, and
        // neither F6 nor F5 then places a ticket.
        Api.timer = 15.5;
        Do("wait 1");
        Assert.True(Shown("thousand/touchDisable"));
        Assert.Equal("0", Text("thousand/total"));
        Assert.Empty(Find<thousandmainLogic>("thousand/logic").betvalue);
        Example.Commands.Run("key F6");
        Do("key F5", "wait 0.2");
        Assert.Empty(Server.Tickets);

        // After the clock moves a draw ahead with 0.1 seconds left, scene 1 has reloaded 22
        // seconds later with a new api object, and the earlier next draw is now current.
        Server.MoveClock(TimeSpan.FromMinutes(15));
        Api.timer = 0.1;
        var old = Api;
        Do("wait 22");
        Assert.Equal(1, Scene);
        Assert.NotSame(old, Api);
        Assert.Equal(next.ToString("h:mm"), Text("thousand/currentDraw"));
        Assert.False(Shown("thousand/touchDisable"));
    }

    [Fact]
    public void ScanShowsEachStatusAndAWinIsClaimedOnce()
    {
        Board();
        // winning is result 10 of the next draw without its first two characters, and losing is
        // one above it, with 99 wrapping to 0. The field index is tens × 11 plus units, so 47
        // lands in field 51.
        var winning = GameServer.Server.ThousandResult(Draw + 1)[10].Substring(2);
        var losing = ((int.Parse(winning) + 1) % 100).ToString();
        Do($"type thousand/board/{int.Parse(winning) / 10 * 11 + int.Parse(winning) % 10} 5", "key F6", "wait 0.5");
        var won = Text("thousand/lastTicket");
        Do($"type thousand/board/{int.Parse(losing) / 10 * 11 + int.Parse(losing) % 10} 5", "key F6", "wait 0.5");
        var lost = Text("thousand/lastTicket");
        // The third ticket is cancelled with F8 right after it is placed.
        Do("type thousand/board/0 5", "key F6", "wait 0.5", "key F8", "wait 0.5");
        var cancelled = Text("thousand/lastTicket");

        // Before the draw, a scan shows notDeclared. After it, the losing ticket shows lost, the
        // cancelled one deleted, a bare 12 invalid, and a ticket of retailer 1002 counter.
        Do($"type thousand/scan 15M{won}", "wait 0.5");
        Assert.Equal("notDeclared", Status);
        Server.MoveClock(TimeSpan.FromMinutes(15));
        Do($"type thousand/scan 15M{lost}", "wait 0.5");
        Assert.Equal("lost", Status);
        Do($"type thousand/scan 15M{cancelled}", "wait 0.5");
        Assert.Equal("deleted", Status);
        Do("type thousand/scan 15M12", "click thousand/scanButton", "wait 0.5");
        Assert.Equal("invalid", Status);
        Server.Tickets["55"] = new GameServer.Ticket { Number = "55", Retailer = "1002", Draw = Draw - 1 };
        Do("type thousand/scan 15M55", "click thousand/scanButton", "wait 0.5");
        Assert.Equal("counter", Status);

        // A stake of 5 pays 180 per point, multiplied by the first digit of the bonus type when
        // the bonus is this number: 5 × 180 × 2 = 1800 for a 2X bonus, otherwise 900.
        var points = 5 * 180 * (GameServer.Server.Bonus(GameServer.Game.Thousand, Draw).number == "10" + winning ? int.Parse(GameServer.Server.Bonus(GameServer.Game.Thousand, Draw).wintype[..1]) : 1);
        var before = Server.UserOf("1001").balance;
        // Typing the code and pressing Return twice keeps the code in the field, clears the status
        // image and shows the win.
        Do("chars 15M" + won, "key Return", "wait 1", "chars 15M" + won, "key Return", "wait 1");
        Assert.Equal("15M" + won, Field("thousand/scan"));
        Assert.Null(Status);
        Assert.Equal("Win Points : " + points, Text("thousand/scanResult/text"));
        Assert.StartsWith("10" + winning, Text("thousand/scanResult/info/numbers"));
        Do("click thousand/scanResult/claim", "wait 0.5");
        Assert.Equal(before + points, Server.UserOf("1001").balance);
        Assert.Equal((before + points).ToString(), Text("thousand/balance"));
        // A second claim changes nothing: a rescan shows alreadyClaimed and the balance stays at
        // before + points.
        Do("click thousand/scanResult/claim", "wait 0.5");
        Do($"type thousand/scan 15M{won}", "wait 0.5");
        Assert.Equal("alreadyClaimed", Status);
        Do("click thousand/scanResult/claim", "wait 0.5", "click thousand/scanResult/close");
        Assert.Equal(before + points, Server.UserOf("1001").balance);
        Assert.False(Shown("thousand/scanResult"));
    }

    [Fact]
    public void ResultsPanelTodayAnotherDateSeriesHistoryAndMonths()
    {
        Board();
        Do("key F12");
        var count = Draw - GameServer.Server.DrawOf(Server.Now.Date) + 1;
        Until(() => Find("thousand/resultsPanel/rows").transform.Cast<Transform>().Count() == count);
        var rows = Find("thousand/resultsPanel/rows").transform.Cast<Transform>().Select(r => r.GetComponent<magicResultPRef>()).ToList();
        Assert.Equal(count, rows.Count);
        Assert.Equal(GameServer.Server.DrawTime(Draw).ToString("hh:mm tt"), rows[0].time.text);
        var result = GameServer.Server.ThousandResult(Draw);
        var bonus = GameServer.Server.Bonus(GameServer.Game.Thousand, Draw);
        Assert.Contains(bonus.number + "(" + bonus.wintype + ")", rows[0].results.text);
        Assert.All(result, n => Assert.Contains(n, rows[0].results.text));

        // Series 3 history has one row per draw: the time with two leading spaces, followed by
        // results 30 to 39.
        Do("click thousand/resultsPanel/series/3");
        Assert.False(Shown("thousand/resultsPanel/draws"));
        var history = Find("thousand/resultsPanel/rows").transform.Cast<Transform>().Select(r => r.GetComponent<indiResultsSep>()).ToList();
        Assert.Equal(rows.Count, history.Count);
        Assert.Equal("  " + rows[0].time.text, history[0].nums[0].text);
        Assert.Equal(result.Skip(30).Take(10), history[0].nums.Skip(1).Select(n => n.text));
        Do("click thousand/resultsPanel/history/back");
        Assert.True(Shown("thousand/resultsPanel/draws"));

        var yesterday = Server.Now.Date.AddDays(-1);
        Do($"pick thousand/resultsPanel/month {yesterday.Month - 1}", $"pick thousand/resultsPanel/day {yesterday.Day - 1}", "click thousand/resultsPanel/view", "wait 2");
        Assert.Equal(96, Find("thousand/resultsPanel/draws/time").GetComponent<TMP_Dropdown>().options.Count);
        Assert.Equal("11:45 PM", Text("thousand/resultsPanel/draws/current"));

        // Month options 1, 3 and 4 give 29, 30 and 31 days.
        Do("pick thousand/resultsPanel/month 1");
        Assert.Equal(29, Find<TMP_Dropdown>("thousand/resultsPanel/day").options.Count);
        Do("pick thousand/resultsPanel/month 3");
        Assert.Equal(30, Find<TMP_Dropdown>("thousand/resultsPanel/day").options.Count);
        Do("pick thousand/resultsPanel/month 4");
        Assert.Equal(31, Find<TMP_Dropdown>("thousand/resultsPanel/day").options.Count);
        Do("click thousand/resultsPanel/close");
        Assert.False(Shown("thousand/resultsPanel"));

        // Viewing this year, month and day sends the app back to login with a network error.
        Do("key F12", "wait 1", "pick thousand/resultsPanel/year 5", "pick thousand/resultsPanel/month 1", "pick thousand/resultsPanel/day 28", "click thousand/resultsPanel/view", "wait 1");
        Assert.Equal(0, Scene);
        Assert.Equal("Slow Connection Detected", Text("login/networkError"));
    }
}
