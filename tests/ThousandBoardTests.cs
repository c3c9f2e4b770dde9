/*
 * Exercises the thousand board through its logic object and the shared Play helpers. Field indices
 * run 11 to a row, ten number cells followed by a row total, and row 10 holds the column totals;
 * allTarget is indexed by number. The tests cover the opening view, how a stake repeats over every
 * chosen series and set, refused stakes, row factors, clearing, row and column totals, the series
 * and set buttons, modes and chips, advance draws, keys, and the leave, hide and safe-area
 * behaviour.
 */
using System.Globalization;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests;

public class ThousandBoardTests : Play
{
    static thousandmainLogic Logic => Find<thousandmainLogic>("thousand/logic");

    [Fact]
    public void OnStartShowsBalanceResultsDrawsPlayerAndLastTicket()
    {
        PlayerPrefs.SetString("playerName", "1001");
        Find<allval>("allVal").lastBelnorio = "7654321";
        Board();
        var draw = GameServer.Server.DrawOf(Server.Now);
        var result = GameServer.Server.ThousandResult(draw);
        var bonus = GameServer.Server.Bonus(GameServer.Game.Thousand, draw);
        Assert.Equal("10000", Text("thousand/balance"));
        // A cell shows the bonus as its number plus its win type unless the type is 1X; every
        // other cell shows a space and then the number.
        for (var i = 0; i < 100; i++)
            Assert.Equal(result[i] == bonus.number && bonus.wintype != "1X" ? bonus.number + " " + bonus.wintype : " " + result[i], Text("thousand/results/" + i));
        Assert.Equal(bonus.wintype == "2X", Shown("thousand/twox"));
        Assert.Equal(bonus.wintype == "3X", Shown("thousand/threex"));
        Assert.Equal(GameServer.Server.DrawTime(draw + 1).ToString("h:mm"), Text("thousand/nextDraw"));
        Assert.Equal(GameServer.Server.DrawTime(draw).ToString("h:mm"), Text("thousand/currentDraw"));
        Assert.Equal("1001", Text("thousand/player"));
        Assert.Equal("7654321", Text("thousand/lastTicket"));
        // Field 12 is row 1, column 1, so it reads 1011.
        Assert.Equal("1011", Text("thousand/board/12/label"));
    }

    [Fact]
    public void StakesRepeatOverSeriesAndSetsAndBackOut()
    {
        Board();
        // Two series and three sets give six keys from 1000 to 2500, so a stake of 10 in field 0
        // totals 60 and doubles to 120; a stake of 4 then gives 24.
        Do("click thousand/series/1", "click thousand/series/2", "click thousand/sets/0", "click thousand/sets/3", "click thousand/sets/5");
        Do("type thousand/board/0 10");
        Assert.Equal("60", Text("thousand/total"));
        Assert.Equal("120", Text("thousand/doubleTotal"));
        Assert.Equal(new[] { "1000", "1300", "1500", "2000", "2300", "2500" }, Logic.betvalue.Keys);
        Assert.Equal("20", Text("thousand/rows/totals/3"));
        Do("type thousand/board/0 4");
        Assert.Equal("24", Text("thousand/total"));
        // Text that is not a number clears the field and removes every stake.
        Do("type thousand/board/0 x");
        Assert.Equal("", Field("thousand/board/0"));
        Assert.Equal("0", Text("thousand/total"));
        Assert.Empty(Logic.betvalue);
    }

    [Fact]
    public void StakeOverLimitOrBalanceIsRefused()
    {
        Board();
        // A stake of 1000 is refused and 50 stays; with a balance of 30, a stake of 40 is refused
        // and leaves that cell at 0.
        Do("type thousand/board/0 50", "type thousand/board/0 1000");
        Assert.Equal("50", Text("thousand/total"));
        Assert.Equal("50", Field("thousand/board/0"));
        Logic.mainMoney = 30;
        Do("type thousand/board/1 40");
        Assert.Equal("50", Text("thousand/total"));
        Assert.Equal(0, Logic.allTarget[1].Money);
        Assert.Equal("", Field("thousand/board/1"));
    }

    [Fact]
    public void RowFactorsApplyOutsideFthree()
    {
        Board();
        Do("type thousand/board/0 10");
        Assert.Equal("10", Text("thousand/rows/totals/0"));
        // Switching to ftwo clears the total and sets row factor *4, so 10 in row 0 totals 40 and
        // doubles to 80; fthree then sets *2 and clears the total again.
        Do("click thousand/ftwo");
        Assert.Equal("0", Text("thousand/total"));
        Assert.Equal("*4", Text("thousand/rows/factors/0"));
        Do("type thousand/board/0 10");
        Assert.Equal("40", Text("thousand/rows/totals/0"));
        Assert.Equal("80", Text("thousand/doubleTotal"));
        Do("click thousand/fthree");
        Assert.Equal("*2", Text("thousand/rows/factors/0"));
        Assert.Equal("0", Text("thousand/total"));
    }

    [Fact]
    public void ClearingOneSeriesOrSetTakesItsStakesOff()
    {
        Board();
        // Two series and two sets make 40. Dropping series 2 removes its keys, leaving 20, and
        // dropping set 3 leaves only 1000 at 10.
        Do("click thousand/series/1", "click thousand/series/2", "click thousand/sets/0", "click thousand/sets/3");
        Do("type thousand/board/0 10");
        Assert.Equal("40", Text("thousand/total"));
        Do("click thousand/series/2");
        Assert.Equal("20", Text("thousand/total"));
        Assert.DoesNotContain(Logic.betvalue.Keys, k => k[0] == '2');
        Do("click thousand/sets/3");
        Assert.Equal("10", Text("thousand/total"));
        Assert.Equal(new[] { "1000" }, Logic.betvalue.Keys);
    }

    [Fact]
    public void RowAndColumnTotalsSpreadTheirChange()
    {
        Board();
        // A row total of 20 fills cells 0 to 9 with 20, for 200. A column total of 5 adds 5 to
        // column 0, so cell 0 holds 25 and cell 11 holds 5. Clearing the row total takes its 20
        // back off and leaves ten column cells of 5, so 50.
        Do("type thousand/board/10 20");
        Assert.All(Enumerable.Range(0, 10), i => Assert.Equal("20", Field("thousand/board/" + i)));
        Assert.Equal("200", Text("thousand/total"));
        Do("type thousand/board/110 5");
        Assert.Equal("25", Field("thousand/board/0"));
        Assert.Equal("5", Field("thousand/board/11"));
        Do("type thousand/board/10 ");
        Assert.Equal("5", Field("thousand/board/0"));
        Assert.Equal("", Field("thousand/board/1"));
        Assert.Equal("50", Text("thousand/total"));

        // Field 43 is row 3's total and field 35 a cell in that row. The total is set, that cell
        // is cleared, and the total is set to 0 and then 5; the cell ends at 5.
        Do("type thousand/board/43 10", "type thousand/board/35", "type thousand/board/43 0", "type thousand/board/43 5");
        Assert.Equal("5", Field("thousand/board/35"));
        Logic.mainMoney = 500;
        // With a balance of 500, setting row 2's total to 200 and then to 0 leaves the 400 in cell
        // 22 untouched.
        Do("type thousand/board/22 400", "type thousand/board/32 200", "type thousand/board/32 0");
        Assert.Equal("400", Field("thousand/board/22"));
    }

    [Fact]
    public void SeriesAndSetButtons()
    {
        Board();
        // seriesOnly/3 relabels field 0 as 3000 with an empty field and range 3000-3099, and
        // seriesView/1 shows series 1 again with its stake of 10.
        Do("type thousand/board/0 10", "click thousand/seriesOnly/3");
        Assert.Equal("3000", Text("thousand/board/0/label"));
        Assert.Equal("", Field("thousand/board/0"));
        Assert.Equal("3000-3099", Text("thousand/rows/ranges/0"));
        Do("click thousand/seriesView/1");
        Assert.Equal("10", Field("thousand/board/0"));
        Do("click thousand/setsView/4");
        Assert.Equal("1400", Text("thousand/board/0/label"));
        // setsOnly/2 leaves only set 2 chosen among the first three. firstHalf/0 chooses every set
        // and a second click leaves one, so a new stake is keyed by the visible label alone.
        Do("click thousand/setsOnly/2");
        Assert.Equal(new[] { false, false, true }, Logic.setsBool.Take(3));
        Do("click thousand/firstHalf/0");
        Assert.All(Logic.setsBool, Assert.True);
        Do("click thousand/firstHalf/0", "type thousand/board/0 10");
        Assert.Equal(1, Logic.setsBool.Count(b => b));
        Assert.Equal(new[] { Text("thousand/board/0/label") }, Logic.betvalue.Keys);
        Do("click thousand/allSeries");
        Assert.All(Logic.seriesBool, Assert.True);
        Do("click thousand/allSets/0");
        Assert.All(Logic.setsBool, Assert.True);
    }

    [Fact]
    public void ModesChipsFillsAndClear()
    {
        Board();
        // Field 13 is number 12. Family mode copies the stake to 12, 17, 62 and 67, each digit
        // also raised by 5, and to their digit swaps 21, 26, 71 and 76.
        Do("click thousand/family", "type thousand/board/13 7");
        foreach (var cell in new[] { "12", "17", "62", "67", "21", "26", "71", "76" })
            Assert.Equal("7", Logic.allTarget[int.Parse(cell)].inputField.text);
        Do("click thousand/family", "click thousand/chips/50");
        Assert.Equal(50, Logic.multiplier);
        Assert.True(Shown("thousand/chips/50/on"));
        Assert.False(Shown("thousand/chips/10/on"));
        // Even mode hides field 0 and shows field 1, and odd mode does the reverse.
        Do("click thousand/even");
        Assert.False(Shown("thousand/board/0"));
        Assert.True(Shown("thousand/board/1"));
        Do("click thousand/odd");
        Assert.True(Shown("thousand/board/0"));
        Assert.False(Shown("thousand/board/1"));
        // Cancel empties the field, and F5 afterwards finds no stake left.
        Do("click thousand/all", "type thousand/board/0 9", "click thousand/cancelBets");
        Assert.Equal("", Field("thousand/board/0"));
        Do("key F5", "wait 0.1");
        Assert.Empty(Logic.betvalue);
        Assert.Equal("0", Text("thousand/total"));
    }

    [Fact]
    public void AdvanceDrawsMultiplyTheTotals()
    {
        Board();
        Do("type thousand/board/0 10", "click thousand/advanceOpen");
        var next = Find<apiMain>("thousand/api").datevalue1;
        Assert.Equal(next.ToString("hh:mm"), Text("thousand/advance/slots/0/time"));
        // left counts the 15-minute slots from the next draw that stay on its day and before
        // 23:45. Three draws triple 10 to 30, select all gives 10 × left, and clear returns the
        // total to 10.
        var left = Enumerable.Range(0, 96).Count(i => next.AddMinutes(15 * i).TimeOfDay < TimeSpan.Parse("23:45") && next.AddMinutes(15 * i).Date == next.Date);
        Assert.Equal("Remaining Draw : " + left, Text("thousand/advance/remaining"));
        Do("type thousand/advance/count 3", "click thousand/advance/close");
        Assert.Equal("30", Text("thousand/total"));
        Assert.Equal("60", Text("thousand/doubleTotal"));
        Do("click thousand/advanceOpen", "click thousand/advance/selectAll", "click thousand/advance/close");
        Assert.Equal((10 * left).ToString(), Text("thousand/total"));
        Do("click thousand/advanceOpen", "click thousand/advance/clear", "click thousand/advance/close");
        Assert.Equal("10", Text("thousand/total"));
        // Two outCount clicks change the count to the slots before hour 22, at most 52.
        Do("click thousand/advanceOpen", "click thousand/advance/outCount", "click thousand/advance/outCount");
        Assert.Equal("Remaining Draw : " + Enumerable.Range(0, 52).Select(i => next.AddMinutes(15 * i)).TakeWhile(d => d.Hour < 22).Count(), Text("thousand/advance/remaining"));
    }

    [Fact]
    public void KeysMoveAcrossTheFieldsAndThroughTheSets()
    {
        Board();
        // Right adds 1 and down adds 11, so focus goes from 0 to 1, then 12, then 24; up and left
        // return through 13 to 12.
        Find<TMP_InputField>("thousand/board/0").ActivateInputField();
        Do("key RightArrow", "wait 0.1");
        Assert.True(Find<TMP_InputField>("thousand/board/1").isFocused);
        Do("key DownArrow", "wait 0.1");
        Assert.True(Find<TMP_InputField>("thousand/board/12").isFocused);
        Do("key DownArrow RightArrow", "wait 0.1");
        Assert.True(Find<TMP_InputField>("thousand/board/24").isFocused);
        Do("key UpArrow", "wait 0.1");
        Assert.True(Find<TMP_InputField>("thousand/board/13").isFocused);
        Do("key LeftArrow", "wait 0.1");
        Assert.True(Find<TMP_InputField>("thousand/board/12").isFocused);
        // PageDown moves to series 1111 and keeps focus; PageUp returns to 1011.
        Do("key PageDown", "wait 0.1");
        Assert.Equal("1111", Text("thousand/board/12/label"));
        Assert.True(Find<TMP_InputField>("thousand/board/12").isFocused);
        Do("key PageUp", "wait 0.1");
        Assert.Equal("1011", Text("thousand/board/12/label"));
        Do("type thousand/board/0 10");
        // While touchDisable is active, F5 leaves the stake of 10 in place.
        Logic.touchDisable.SetActive(true);
        Do("key F5", "wait 0.1");
        Assert.Equal("10", Text("thousand/total"));
    }

    [Fact]
    public void LeaveAndHideButtons()
    {
        Board();
        // hide/1 disables itself, and hide/2 makes it usable again.
        Do("click thousand/hide/1");
        Assert.False(Find<Button>("thousand/hide/1").interactable);
        Do("click thousand/hide/2");
        Assert.True(Find<Button>("thousand/hide/1").interactable);
        Do("click thousand/exit");
        Assert.Equal(0, Scene);
        Board();
        Do("click thousand/reports");
        Assert.Equal(2, Scene);
    }

    [Fact]
    public void PanelKeepsToTheSafeAreaAndPromptsHide()
    {
        Board();
        var panel = Find<RectTransform>("thousand");
        // The panel's anchors span the whole parent. The bet-sent prompt is still shown after 1
        // second and is gone 2.5 seconds later.
        Assert.Equal(new Vector2(0, 0), panel.anchorMin);
        Assert.Equal(new Vector2(1, 1), panel.anchorMax);
        Find<apiMain>("thousand/api").betSentPrompt.SetActive(true);
        Do("wait 1");
        Assert.True(Shown("thousand/betSent"));
        Do("wait 2.5");
        Assert.False(Shown("thousand/betSent"));
    }
}
