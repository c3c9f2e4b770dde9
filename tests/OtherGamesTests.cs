/*
 * Covers the horse, card and football scenes. Open goes through the board and checks that the
 * active scene carries the game's name. The horse tests run a race, switch cameras, show a result,
 * and print and reprint a receipt. The card and football tests check how many advance draws remain
 * and how those draws multiply the total.
 */
using System.Text;
using iTextSharp.text.pdf;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests;

public class OtherGamesTests : Play
{
    void Open(string game)
    {
        Board();
        Do($"click thousand/games/{game}");
        Assert.Equal(game, UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void RaceStartsSortsTheLeaderSwitchesCameraAndShowsTheResult()
    {
        Open("horse");
        Do("click horse/runRace", "wait 1.3");
        var race = Find<raceMain>("horse/race");
        // Once started, every horse runs at a speed from 4.5 to 5.2, and two seconds later index 0
        // holds the fastest one.
        Assert.All(race.horsespeed, h => Assert.True(h.startRace && h.speed >= 4.5f && h.speed <= 5.2f));
        Assert.True(Shown("horse/track/openGates"));
        Assert.False(Shown("horse/track/closedGates"));
        Assert.True(race.one.startRace);
        Do("wait 2");
        Assert.Same(race.horsespeed.OrderByDescending(h => h.speed).First(), race.horsespeed[0]);

        // Key C switches between the main camera and the drone camera.
        Do("key C", "wait 0.1");
        Assert.False(race.cam.enabled);
        Assert.True(Shown("horse/droneCamera"));
        Assert.Equal("droneview", race.camShake.state);
        Do("key C", "wait 0.1");
        Assert.True(race.cam.enabled);
        Assert.False(Shown("horse/droneCamera"));

        Find<mainLogicATwo2>("horse/logic").resultNum = 3;
        Do("click horse/showResult");
        Assert.Equal("horse3", Find<Image>("horse/result/image").sprite.name);
    }

    [Fact]
    public void HorseTicketReceiptAndReprints()
    {
        Open("horse");
        // Next, the ticket number, points and draw time are set directly, so GenerateFile writes a
        // receipt with known contents.
        var logic = Find<mainLogicATwo2>("horse/logic");
        (logic.ticketNumprint, logic.betMoneyTarget, logic.nextDrawText.text) = ("4455667788", 30, "12:15");
        logic.all[2].Money = 20;
        logic.all[6].Money = 10;
        Find<print2>("horse/print").GenerateFile();
        var folder = Path.Combine(Data, "printHistory", "horse");
        var receipt = Assert.Single(Directory.GetFiles(folder));
        // The file name joins the number, the time and the points, using ( as the separator.
        Assert.Equal($"4455667788({logic.dateValue5:h_mm}(30(.pdf", Path.GetFileName(receipt));
        var page = Encoding.Latin1.GetString(new PdfReader(receipt).GetPageContent(1));
        foreach (var part in new[] { "Draw Time :12:15", "4455667788", "Horse 3                     20", "Horse 7          10", "Points  : 30", "1001" })
            Assert.Contains(part, page);

        string opened = null;
        // The hook records the path that the view button opens.
        Engine.OpenedUrl = u => opened = u;
        Do("click horse/reprintList", "click horse/reprints/0", "click horse/reprints/reprint", "click horse/reprints/view");
        Assert.Equal($"4455667788           {logic.dateValue5:h:mm}           30           ", Text("horse/reprints/0/name"));
        Assert.False(Find<Button>("horse/reprints/0").interactable);
        Assert.Equal(receipt, opened);
        Do("click horse/reprints/close");
        Assert.False(Shown("horse/reprints"));
    }

    [Fact]
    public void CardAndFootballDrawPanels()
    {
        Open("card");
        var card = Find<mainLogicATwo>("card/logic");
        card.betMoneyTarget = 10;
        Do("click card/advanceOpen");
        var first = card.dateValue5;
        // slots counts 15-minute steps from the first draw until the hour leaves 10 to 21, at most
        // 52. Setting the first draw to 9:30 later must show 48 draws starting at 10:00, which
        // runs through 21:45.
        var slots = Enumerable.Range(0, 52).Select(i => first.AddMinutes(15 * i)).TakeWhile(d => d.Hour > 9 && d.Hour < 22).Count();
        Assert.Equal("Remaining Draw : " + slots, Text("card/advance/remaining"));
        Assert.Equal(first.ToString("hh:mm"), Text("card/advance/slots/0/time"));
        // Three draws at 10 give 30, and clearing returns the total to one draw.
        Do("type card/advance/count 3", "click card/advance/close");
        Assert.Equal("30", Text("card/total"));
        Do("click card/advanceOpen", "click card/advance/clear", "click card/advance/close");
        Assert.Equal("10", Text("card/total"));
        var early = DateTime.Today.AddHours(9.5);
        card.dateValue5 = early;
        Do("click card/advanceOpen");
        Assert.Equal(("Remaining Draw : 48", "10:00"), (Text("card/advance/remaining"), Text("card/advance/slots/0/time")));

        // Football's first slot is 15 minutes after card's, so select all covers slots - 1 draws
        // at 10 each.
        UnityEngine.SceneManagement.SceneManager.LoadScene("football");
        Do("wait 0.1", "click football/advanceOpen");
        Assert.Equal(first.AddMinutes(15).ToString("hh:mm"), Text("football/advance/slots/0/time"));
        Find<mainLogicATwo3>("football/logic").betMoneyTarget = 10;
        Do("click football/advance/selectAll", "click football/advance/close");
        Assert.Equal((10 * (slots - 1)).ToString(), Text("football/total"));
        Find<mainLogicATwo3>("football/logic").dateValue5 = early;
        Do("click football/advanceOpen");
        Assert.Equal(("Remaining Draw : 48", "10:00"), (Text("football/advance/remaining"), Text("football/advance/slots/0/time")));
    }
}
