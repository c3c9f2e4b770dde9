/*
 * Drives the thousand betting screen through scripted input and checks the results on the server,
 * on screen and in the PDF receipts. Each test first brings the screen up, with Board() or with
 * AwayFromDraw() and Login. It then runs timed Do steps and asserts on four things: stored
 * tickets, the user's balance, widget text, and the receipt files in Folder.
 */
using System.Text;
using iTextSharp.text.pdf;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests;

public class ThousandTicketTests : Play
{
    string Folder => Path.Combine(Data, "printHistory", "thousand");
    /// <summary>
    /// Sorted file names keep Assert.Single and the index-based checks stable.
    /// </summary>
    string[] Receipts => Directory.GetFiles(Folder, "*.pdf").Select(Path.GetFileName).OrderBy(n => n).ToArray();
    double Balance => Server.UserOf("1001").balance;

    [Fact]
    public void PlaceBetSavesTicketDebitsAndWritesReceipt()
    {
        Board();
        // Cells 0 and 12 get quantities 10 and 5, so 15 units at 2 points each cost 30, which
        // takes 10000 down to 9970.
        Do("type thousand/board/0 10", "type thousand/board/12 5", "key F6", "wait 0.5");
        var ticket = Assert.Single(Server.Tickets.Values);
        // The ticket must be for the draw right after the current one.
        var next = GameServer.Server.DrawTime(GameServer.Server.DrawOf(Server.Now) + 1);
        Assert.Equal(next, GameServer.Server.DrawTime(ticket.Draw));
        Assert.Equal(new[] { ("1000", 10), ("1011", 5) }, ticket.Bets.Select(b => (b.number, b.qty)));
        Assert.Equal(9970, Balance);
        Assert.Equal("9970", Text("thousand/balance"));
        Assert.Equal(ticket.Number, Text("thousand/lastTicket"));
        Assert.Equal("0", Text("thousand/total"));
        var receipt = Assert.Single(Receipts);
        // The receipt name joins ticket number, draw time as HH_mm and points, each followed by
        // '('.
        Assert.Equal($"{ticket.Number}({next:HH_mm}(30(.pdf", receipt);
        var reader = new PdfReader(Path.Combine(Folder, receipt));
        // The raw page content stream is decoded as Latin1 so plain text fragments can be searched
        // in it.
        var page = Encoding.Latin1.GetString(reader.GetPageContent(1));
        foreach (var part in new[] { next.ToString("HH:mm"), ticket.Number, "1001", "1000      10", "1011      5", "Points  : 30", "Do" })
            Assert.Contains(part, page);
    }

    [Fact]
    public void AdvanceDrawsGiveOneTicketADraw()
    {
        Board();
        // An advance count of 2 gives two tickets of 20 points, one for each of the next two
        // draws: 10000 - 40 = 9960.
        Do("type thousand/board/0 10", "click thousand/advanceOpen", "type thousand/advance/count 2", "click thousand/advance/close", "key F6", "wait 2.5");
        var draw = GameServer.Server.DrawOf(Server.Now);
        Assert.Equal(new[] { draw + 1, draw + 2 }, Server.Tickets.Values.Select(t => t.Draw).OrderBy(d => d));
        Assert.Equal(2, Receipts.Length);
        Assert.Equal(9960, Balance);

        Server.MoveClock(TimeSpan.FromMinutes(15));
        Do("key F8", "wait 0.5");
        // After the clock moves, F8 adds back 20, the points of a single ticket.
        Assert.Equal(9980, Balance);
        Assert.False(Shown("thousand/touchDisable"));
    }

    [Fact]
    public void ShortBalanceClearsTheBoardAndSavesNothing()
    {
        AwayFromDraw();
        // User 1002 holds 500, and 300 units at 2 points each would cost 600.
        Login("1002", "5678", 2.5);
        Do("type thousand/board/0 300", "key F6", "wait 1");
        Assert.Empty(Server.Tickets);
        Assert.Empty(Receipts);
        Assert.Equal("", Field("thousand/board/0"));
        Assert.Equal("0", Text("thousand/total"));
        Assert.Equal(500, Server.UserOf("1002").balance);
    }

    [Fact]
    public void DeleteRefundsAndRenamesTheReceiptUntilTheDraw()
    {
        Board();
        Do("type thousand/board/0 10", "key F6", "wait 0.5");
        // F8 while offline must not leave the touch block shown.
        Offline("key F8", "wait 0.5");
        Assert.False(Shown("thousand/touchDisable"));
        Do("key F8", "wait 0.5");
        Assert.Equal(10000, Balance);
        Assert.Equal("10000", Text("thousand/balance"));
        // A refunded receipt is renamed with a "  deleted" suffix and stays listed.
        Assert.EndsWith("  deleted.pdf", Assert.Single(Receipts));
        Assert.True(Server.Tickets.Values.Single().Cancelled);
        Assert.True(Shown("thousand/deleted"));

        Do("type thousand/board/0 10", "key F6", "wait 0.5");
        // Fifteen minutes later, F8 no longer refunds: the balance stays at 9980.
        Server.MoveClock(TimeSpan.FromMinutes(15));
        Do("key F8", "wait 0.5");
        Assert.Equal(9980, Balance);
        Assert.Equal("9980", Text("thousand/balance"));
        Assert.Single(Receipts, n => !n.Contains("deleted"));
    }

    [Fact]
    public void ReprintListKeepsTheNewestAndGreysReprintedOrDeleted()
    {
        Board();
        // Nine older receipts plus the new deleted one make ten files. The count of 8 means the
        // two oldest are removed.
        for (var i = 0; i < 9; i++) File.WriteAllText(Path.Combine(Folder, $"10000000{i}(10_15(20(.pdf"), "");
        File.Move(Path.Combine(Folder, "100000007(10_15(20(.pdf"), Path.Combine(Folder, "100000007(10_15(20(     reprinted.pdf"));
        Do("type thousand/board/0 10", "key F6", "wait 0.5", "key F8", "wait 0.5", "key F9", "wait 0.2");
        Assert.Equal(8, Receipts.Length);
        Assert.DoesNotContain("100000000(10_15(20(.pdf", Receipts);
        Assert.DoesNotContain("100000001(10_15(20(.pdf", Receipts);
        Assert.Contains("deleted", Text("thousand/reprints/0/name"));
        Assert.False(Find<Button>("thousand/reprints/0").interactable);
        // In the row label, each '(' becomes padding and '_' becomes ':'.
        Assert.Equal("100000008                10:15                20                ", Text("thousand/reprints/1/name"));
        Assert.True(Find<Button>("thousand/reprints/1").interactable);
        Assert.False(Find<Button>("thousand/reprints/2").interactable);

        string opened = null;
        // The hook records the path that view would open.
        Engine.OpenedUrl = u => opened = u;
        Do("click thousand/reprints/1", "click thousand/reprints/reprint", "click thousand/reprints/view");
        Assert.Equal(Path.Combine(Folder, "100000008(10_15(20(.pdf"), opened);
        Do("click thousand/reprints/close");
        Assert.False(Shown("thousand/reprints"));
    }
}
