/*
 * Drives the hockey 3D screen through the shared Play helpers; every test enters through Hockey,
 * which opens the board, clicks the hockey tile and checks that scene 3 is active. The tests cover
 * the opening state, how entries, ranges, chips and advance draws build the total, placing,
 * deleting and reprinting a ticket, and scanning and claiming a win. Draw is read from the server
 * clock on each access, so after MoveClock it names the newer draw.
 */
using TMPro;
using UnityEngine;
using Xunit;

namespace Tests;

public class HockeyTests : Play
{
    static apiMain Api => Find<apiMain>("hockey/api");
    long Draw => GameServer.Server.DrawOf(Server.Now);
    string Folder => Path.Combine(Data, "printHistory", "hockey");

    void Hockey()
    {
        Board();
        Do("click thousand/games/hockey", "wait 2");
        Assert.Equal(3, Scene);
    }

    [Fact]
    public void OnStartShowsBalanceResultsAndLastTicket()
    {
        PlayerPrefs.SetString("playerName", "1001");
        Find<allval>("allVal").lastHockey = "99887766";
        Hockey();
        // For a result such as 472, the fields must read straight 472, fp 47, bp 72, sp 42 and box
        // 247, which is the digits sorted.
        var digits = GameServer.Server.ThreeDResult(Draw);
        Assert.Equal("10000", Text("hockey/balance"));
        Assert.Equal((digits, digits[..2], digits[1..], "" + digits[0] + digits[2]), (Text("hockey/straight"), Text("hockey/fp"), Text("hockey/bp"), Text("hockey/sp")));
        Assert.Equal(string.Concat(digits.OrderBy(c => c)), Text("hockey/box"));
        // Row i shows draw Draw - i, so the newest draw comes first.
        for (var i = 0; i < 10; i++)
            Assert.Equal(GameServer.Server.DrawTime(Draw - i).ToString("h:mm tt") + "  3D " + GameServer.Server.ThreeDResult(Draw - i), Text("hockey/results/" + i));
        Assert.Equal("99887766", Text("hockey/lastTicket"));
    }

    [Fact]
    public void EntriesRangesAndChipsMakeTheTotal()
    {
        Hockey();
        // A full three-digit entry moves focus to the next field, while the lone digit typed into
        // field 30 is cleared, leaving one bet of 10.
        Do("type hockey/entries/10 123");
        Assert.True(Find<TMP_InputField>("hockey/entries/11").isFocused);
        Do("type hockey/entries/30 1");
        Assert.Equal("", Field("hockey/entries/30"));
        Assert.Equal("10", Text("hockey/total"));

        // One entry in field 1 fills five fields: 11 and 21 get 456, 31 gets 45, 41 gets 56 and 51
        // gets 46, so six bets of 10 make 60.
        Do("type hockey/entries/1 456");
        Assert.Equal(new[] { "456", "456", "45", "56", "46" }, new[] { 11, 21, 31, 41, 51 }.Select(i => Field("hockey/entries/" + i)));
        Assert.True(Find<TMP_InputField>("hockey/entries/2").isFocused);
        Assert.Equal("60", Text("hockey/total"));

        // Range ends 210 and 190 are both cleared, while 200 to 205 adds six numbers for 120;
        // later 40 to 42 adds three more for 150, and the 456 to 460 pair clears both fields.
        Do("type hockey/ranges/0 200", "type hockey/ranges/1 210");
        Assert.Equal("", Field("hockey/ranges/1"));
        Do("type hockey/ranges/1 190");
        Assert.Equal("", Field("hockey/ranges/1"));
        Do("type hockey/ranges/1 205");
        Assert.Equal("120", Text("hockey/total"));
        Do("type hockey/ranges/2 456", "type hockey/ranges/3 460");
        Assert.Equal(("", ""), (Field("hockey/ranges/2"), Field("hockey/ranges/3")));
        Do("type hockey/ranges/4 40", "type hockey/ranges/5 42");
        Assert.Equal("150", Text("hockey/total"));
        // Chip 20 lifts all 15 bets from 10 to 20, giving 300, and two advance draws make 600; the
        // double total is asserted as 300 × 2 × 20.
        Do("click hockey/chips/20");
        Assert.Equal("300", Text("hockey/total"));
        Do("click hockey/advanceOpen", "type hockey/advance/count 2", "click hockey/advance/close");
        Assert.Equal("600", Text("hockey/total"));
        Assert.Equal((300 * 2 * 20).ToString(), Text("hockey/doubleTotal"));
    }

    [Fact]
    public void PlaceDeleteAndReprintTickets()
    {
        Hockey();
        // Entry 123 gives five bets and range 10 to 11 two more, so 70 points take the 10000
        // balance down to 9930.
        Do("type hockey/entries/0 123", "type hockey/ranges/6 10", "type hockey/ranges/7 11", "click hockey/bet", "wait 0.5");
        var ticket = Assert.Single(Server.Tickets.Values);
        Assert.Equal(new[] { ("123", "STR"), ("123", "BOX"), ("12", "FP"), ("23", "BP"), ("13", "SP"), ("10", "BP"), ("11", "BP") }, ticket.Bets.Select(b => (b.number, b.kind)));
        Assert.Equal(9930, Server.UserOf("1001").balance);
        Assert.Equal("70", Text("hockey/lastPoints"));
        var receipt = Assert.Single(Directory.GetFiles(Folder, "*.pdf"));
        // The first page's raw content is read as Latin-1 so that text operands such as (STR 123)
        // can be matched as plain strings.
        var page = System.Text.Encoding.Latin1.GetString(new iTextSharp.text.pdf.PdfReader(receipt).GetPageContent(1));
        Assert.Contains("(STR 123)", page);
        Assert.Contains("15D" + ticket.Number, page);
        Assert.Contains("(BP 11    10)", page);
        Assert.Equal("", Field("hockey/entries/0"));

        // Deleting refunds the 70 points and leaves a single receipt whose name ends in
        // deleted.pdf.
        Do("click hockey/delete", "wait 0.5");
        Assert.Equal(10000, Server.UserOf("1001").balance);
        Assert.EndsWith("deleted.pdf", Assert.Single(Directory.GetFiles(Folder, "*.pdf")));
        Do("click hockey/reprintList");
        Assert.Contains(ticket.Number, Text("hockey/reprints/0/name"));
        Assert.False(Find<UnityEngine.UI.Button>("hockey/reprints/0").interactable);

        Find<TMP_InputField>("hockey/entries/10").ActivateInputField();
        Do("key RightArrow", "wait 0.1");
        Assert.True(Find<TMP_InputField>("hockey/entries/11").isFocused);
        Do("key DownArrow", "wait 0.1");
        Assert.True(Find<TMP_InputField>("hockey/entries/21").isFocused);
    }

    [Fact]
    public void ScanWinningTicketShowsDetailsAndClaims()
    {
        Hockey();
        var digits = GameServer.Server.ThreeDResult(Draw + 1);
        // Straight and front pair match the next draw's result, while the back pair starts with 9,
        // or with 0 when the middle digit is 9, so it can never match.
        Do($"type hockey/entries/10 {digits}", $"type hockey/entries/30 {digits[..2]}", "type hockey/entries/40 " + (digits[1] == '9' ? "0" : "9") + digits[2], "click hockey/bet", "wait 0.5");
        var ticket = Text("hockey/lastTicket");
        // Before that draw is declared the scan shows notDeclared; after 15 minutes the field is
        // cleared and the code is scanned again.
        Do($"type hockey/scan 15D{ticket}", "wait 0.5");
        Assert.Equal("notDeclared", Api.winImage.sprite.name);
        Server.MoveClock(TimeSpan.FromMinutes(15));
        var before = Server.UserOf("1001").balance;
        Do("type hockey/scan", $"type hockey/scan 15D{ticket}", "wait 1");
        Assert.Equal($"STR {digits}, FP {digits[..2]}, ", Text("hockey/scanResult/info/numbers"));
        Assert.Equal("Win Points : 9900", Text("hockey/scanResult/text"));
        Do("click hockey/scanResult/claim", "wait 0.5");
        Assert.Equal(before + 9900, Server.UserOf("1001").balance);
        Assert.Equal((before + 9900).ToString(), Text("hockey/balance"));

        Do("click hockey/resultsOpen", "wait 1");
        var rows = Find("hockey/resultsPanel/rows").transform.Cast<Transform>().Select(r => r.GetComponent<indiResultsSepOne>().nums.text).ToList();
        // The panel lists every draw from the day's first up to the current one, newest first, so
        // its count is Draw minus that first draw plus one.
        Assert.Equal(Draw - GameServer.Server.DrawOf(Server.Now.Date) + 1, rows.Count);
        Assert.Equal(GameServer.Server.DrawTime(Draw).ToString("h:mm tt") + "      " + GameServer.Server.ThreeDResult(Draw), rows[0]);
        Do("pick hockey/resultsPanel/year 8", "click hockey/resultsPanel/view", "wait 1");
        Assert.Empty(Find("hockey/resultsPanel/rows").transform.Cast<Transform>());
        Assert.StartsWith("2030", Text("hockey/resultsPanel/date"));
    }
}
