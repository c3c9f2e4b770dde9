// The host's part: pieces that the game scenes share, built as the scenes would hold them.
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using static Example.Ui;

namespace Example;

public static partial class Scenes
{
    static void AdvancePanel(advanceBet adv)
    {
        // Fills an advance panel with sixty draw slots. Both count fields below route to
        // numSelect.
        adv.timeToogles = Slots(adv.transform);
        adv.selectNums = Field("count", adv.transform, _ => adv.numSelect());
        adv.outSelectNums = Field("outCount", adv.transform, _ => adv.numSelect());
        // The outer count field also calls onOutSelect when it gains selection.
        adv.outSelectNums.onSelect.AddListener(_ => adv.onOutSelect());
        adv.allButton = Button("selectAll", adv.transform, adv.selectAll);
        Button("clear", adv.transform, adv.clearAll);
        // Close first runs closeAdvancePanel, then delect and closeAdvance, which are added after
        // it in that order.
        var close = Button("close", adv.transform, adv.closeAdvancePanel);
        close.onClick.AddListener(adv.delect);
        close.onClick.AddListener(adv.closeAdvance);
        adv.totalText = Text("remaining", adv.transform);
        adv.selectedText = Text("selected", adv.transform);
    }

    /// <summary>The ticket buttons, the reprint panel and the advance-draws panel of a game scene.</summary>
    static void Tickets(thousandmainLogic logic, apiMain api, Transform t)
    {
        // logic keeps both ticket buttons: bet calls api.showList and delete calls
        // api.deleteticket.
        logic.saveButton = Button("bet", t, api.showList);
        logic.deleteButton = Button("delete", t, api.deleteticket);
        var print = Add<printThousand>("print", t);
        // print.wheelrotation holds the api here, while the horse scene gives its print2 the game
        // logic.
        print.wheelrotation = api;
        print.no = 7;
        logic.printObj = print;
        Button("reprintList", t, print.reprint);
        // One "reprints" object, added with false, is held by both logic.reprintObj and
        // print.rePrintObj. print.reprintObj, with a lower-case p, takes the eight row components.
        var panel = logic.reprintObj = print.rePrintObj = Obj("reprints", t, false);
        print.reprintObj = ReprintRows(panel.transform, print.pathSelect, print.ReprintButton, print.ViewFile, print.closePrint);
        Fill(print);

        var adv = Add<advanceBet>("advance", t, false);
        adv.MainLogic = logic;
        // mainParent and logic.advanceObj are the advance panel's own object.
        adv.mainParent = logic.advanceObj = adv.gameObject;
        api.advancebet = adv;
        AdvancePanel(adv);
        // advanceOpen calls logic.advancedBetFunc first, then adv.openAdvancePanel, which is added
        // after it.
        Button("advanceOpen", t, logic.advancedBetFunc).onClick.AddListener(adv.openAdvancePanel);
    }

    /// <summary>The eight rows of a reprint list and its buttons.</summary>
    static rePrintTwelve[] ReprintRows(Transform panel, Action select, Action reprint, Action view, Action close)
    {
        // Creates eight rows named "0" to "7" that all call the same select action. Each row
        // carries a rePrintTwelve holding its button and a "name" text.
        var rows = Enumerable.Range(0, 8).Select(i =>
        {
            var row = Button(i.ToString(), panel, select);
            var r = row.gameObject.AddComponent<rePrintTwelve>();
            r.button = row;
            r.textName = Text("name", row.transform);
            return r;
        }).ToArray();
        Button("reprint", panel, reprint);
        Button("view", panel, view);
        Button("close", panel, close);
        // Only the rows are returned; the reprint, view and close buttons are reached only by
        // their paths.
        return rows;
    }

    /// <summary>The date dropdowns of a results panel; the year shows the current one.</summary>
    static (TMP_Dropdown month, TMP_Dropdown day, TMP_Dropdown year) Dates(Transform p, Action monthChanged)
    {
        // Month options run from "01" to "12". Changing the month calls monthChanged, which both
        // callers pass as a dayAdjust.
        var month = Dropdown("month", p, Enumerable.Range(1, 12).Select(m => m.ToString("00")), _ => monthChanged());
        // The day list is built with 31 entries whatever the month.
        var day = Dropdown("day", p, Enumerable.Range(1, 31).Select(d => d.ToString("00")));
        // Year options run from "22" to "30", nine entries in all.
        var year = Dropdown("year", p, Enumerable.Range(22, 9).Select(y => y.ToString()));
        // Index 0 is "22", so the current year minus 2022 selects the option showing the year's
        // last two digits.
        year.value = DateTime.Now.Year - 2022;
        return (month, day, year);
    }

    /// <summary>One 3D draw in a results list.</summary>
    static GameObject DrawRow()
    {
        var row = Engine.Prefab("draw");
        // Each row from the "draw" prefab carries an indiResultsSepOne whose nums is the row's
        // "text" child.
        row.AddComponent<indiResultsSepOne>().nums = Text("text", row.transform);
        return row;
    }

    static void Chips(thousandmainLogic logic, Transform t)
    {
        var chips = Obj("chips", t).transform;
        // Eight chip buttons are labelled 10 to 500, each calling its own logic handler.
        var chipValues = new (string, Action)[] { ("10", logic.tenCoins), ("20", logic.twentyCoins), ("30", logic.thirtyCoins), ("40", logic.fourtyCoins),
            ("50", logic.fifityCoins), ("70", logic.seventyoins), ("100", logic.hundredCoins), ("500", logic.fiveHundredCoins) };
        // chipHighlights holds each button's "on" child, added with false, in chip order: index 0
        // sits under "10" and index 7 under "500".
        logic.chipHighlights = chipValues.Select(c => Obj("on", Button(c.Item1, chips, c.Item2).transform, false)).ToArray();
    }

    /// <summary>The draw-slot toggles of an advance-draws panel.</summary>
    static timeToggleClass[] Slots(Transform panel)
    {
        var slots = Obj("slots", panel).transform;
        // Creates sixty toggles named "0" to "59". Each carries a timeToggleClass holding the
        // toggle and its "time" text.
        return Enumerable.Range(0, 60).Select(i =>
        {
            var toggle = Toggle(i.ToString(), slots);
            var slot = toggle.gameObject.AddComponent<timeToggleClass>();
            slot.thisToggle = toggle;
            slot.time = Text("time", toggle.transform);
            return slot;
        }).ToArray();
    }

    static void Scan(apiMain api, Transform t)
    {
        api.scanNum = Field("scan", t);
        // scanAuto runs on every change to the scan field, while the scan button calls
        // scanAutotWO.
        api.scanNum.onValueChanged.AddListener(_ => api.scanAuto());
        Button("scanButton", t, api.scanAutotWO);
        // api.anim is the scan result panel. Its win and info children are added with false, and
        // textrect is the rect of the numbers text.
        var panel = api.anim = Obj("scanResult", t, false);
        api.winImage = Add<Image>("image", panel.transform);
        api.textIm = Add<Image>("status", panel.transform);
        api.scanText = Text("text", panel.transform);
        api.winPanel = Obj("win", panel.transform, false);
        api.ticketInfoText = Obj("info", panel.transform, false);
        api.winText = Text("numbers", api.ticketInfoText.transform);
        api.textrect = api.winText.GetComponent<RectTransform>();
        Button("claim", panel.transform, api.claimPointsFunc);
        Button("close", panel.transform, api.gifDone);
    }

    static void Prompts(apiMain api, Transform t)
    {
        // Each of the four prompts gets a fixed message.
        api.noBalance = Prompt("noBalance", t, "Not enough balance");
        api.deleteTicket = Prompt("deleted", t, "Ticket deleted");
        api.advancePrompt = Prompt("advanceRefused", t, "Too little time left for these draws");
        api.betSentPrompt = Prompt("betSent", t, "Bet placed");
    }

    static void Leave(thousandmainLogic logic, apiMain api, Transform t)
    {
        Button("exit", t, logic.exitFunc);
        Button("reports", t, api.reports);
        var games = Obj("games", t).transform;
        // All five game buttons share loadOtherGame and differ only by their names, such as
        // "hockey/games/horse" in the hockey scene.
        foreach (var game in new[] { "thousand", "hockey", "horse", "card", "football" }) Button(game, games, logic.loadOtherGame);
    }

    /// <summary>The thousand game's results panel (F12), over its resultsIndiApk.</summary>
    static void ResultsPanel(apiMain api, Transform t)
    {
        var panel = api.resultPanel = Obj("resultsPanel", t, false);
        var p = panel.transform;
        // The same panel is the parent both for the dates and for everything else.
        var r = api.rApk = IndiResults(Add<resultsIndiApk>("resultsIndi", t), p, p);
        // The lines that follow copy r's references into api, so both hold the same dropdowns,
        // panels and rows.
        r.apimain = api;
        (api.dayContain, api.month, api.day, api.year, api.label) = (r.dayContain, r.month, r.day, r.year, r.label);
        (api.timeSelect, api.timesDrop, api.timeSelectText, api.currentTime) = (r.timeSelect, r.timesDrop, r.timeSelectText, r.currentTime);
        (api.viewButton, api.mainPanel, api.indiPanel, api.indiParent, api.indiObj) = (r.viewButton, r.mainPanel, r.indiPanel, r.indiParent, r.indiObj);
        // The history panel's back button already calls r.currentPanel, and api.currentPanel is
        // added after it.
        Find(r.indiPanel, "back").onClick.AddListener(api.currentPanel);
        Button("close", p, api.exitResults);
    }

    /// <summary>
    /// Searches only direct children. Single throws InvalidOperationException when no child, or
    /// more than one, has the name.
    /// </summary>
    static Button Find(GameObject parent, string name) =>
        parent.transform.Cast<Transform>().Single(c => c.gameObject.name == name).GetComponent<Button>();

    /// <summary>A resultsIndiApk with its date, draws, series buttons and rows: the dates under
    /// dates, the rest under panel. Disabled, it starts nothing of its own; others call it.</summary>
    static resultsIndiApk IndiResults(resultsIndiApk r, Transform dates, Transform panel, Action view = null)
    {
        r.enabled = false;
        r.dayContain = LongMonths;
        (r.month, r.day, r.year) = Dates(dates, r.dayAdjust);
        r.label = r.day.captionText;
        // The view button calls the given action when there is one, and r.dateChange otherwise.
        // The results scene passes its resultApk.dateChange.
        r.viewButton = Button("view", dates, view ?? r.dateChange);
        r.mainPanel = Obj("draws", panel);
        // timeSelect and timesDrop are one dropdown, created with no options.
        r.timeSelect = r.timesDrop = Dropdown("time", r.mainPanel.transform, new string[0]);
        r.timeSelectText = r.timeSelect.captionText;
        r.currentTime = Text("current", r.mainPanel.transform);
        var series = Obj("series", panel).transform;
        // Ten series buttons named "0" to "9" all call indiresultPress.
        for (var i = 0; i < 10; i++) Button(i.ToString(), series, r.indiresultPress);
        r.indiPanel = Obj("history", panel, false);
        // r.indiPanel is added with false, and its back button calls r.currentPanel.
        Button("back", r.indiPanel.transform, r.currentPanel);
        r.indiParent = Obj("rows", panel).transform;
        // resultsText is set to an empty array rather than left null.
        r.resultsText = new TextMeshProUGUI[0];
        var row = Engine.Prefab("result");
        // The "result" prefab carries a magicResultPRef with "time" and "numbers" texts and
        // becomes resultPref.
        var magic = row.AddComponent<magicResultPRef>();
        magic.time = Text("time", row.transform);
        magic.results = Text("numbers", row.transform);
        r.resultPref = row;
        r.indiObj = SeriesRow();
        return r;
    }

    /// <summary>One draw of one series: its time, then a slot for each set.</summary>
    static GameObject SeriesRow()
    {
        var row = Engine.Prefab("draw");
        // Creates eleven texts: index 0 is "time", and index i from 1 to 10 is "set" + (i − 1), so
        // nums[3] is "set2".
        row.AddComponent<indiResultsSep>().nums = Enumerable.Range(0, 11).Select(i => Text(i == 0 ? "time" : "set" + (i - 1), row.transform)).ToArray();
        return row;
    }
}
