// The host's part: scene 1, the thousand game's board, built as the scene would hold it.
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using static Example.Ui;

namespace Example;

public static partial class Scenes
{
    /// <summary>
    /// Holds the zero-based indices of the 31-day months, January as 0 to December as 11. One list
    /// instance is shared by every dayContain assigned from it.
    /// </summary>
    static readonly List<int> LongMonths = new() { 0, 2, 4, 6, 7, 9, 11 };

    static void Thousand()
    {
        var canvas = Obj("thousand");
        canvas.AddComponent<notchSol>();
        var t = canvas.transform;
        var logic = Add<thousandmainLogic>("logic", t);
        var api = Add<apiMain>("api", t);
        logic.apimain = api;
        api.TmainLogic = logic;
        logic.fThree = true;
        // Sets ten factors of 4, one per row, while the factor texts below all start as "*2".
        logic.multiplyInts = Enumerable.Repeat(4, 10).ToArray();
        logic.rowInts = new int[10];
        logic.seriesBool = new bool[10];
        logic.setsBool = new bool[10];
        logic.alphaNames = Enumerable.Range(0, 10).Select(i => i.ToString()).ToList();
        // Colour i runs from (0, 0.5, 1, 1) at i = 0 to (0.9, 0.5, 0.1, 1) at i = 9, so red rises
        // as blue falls.
        logic.borderColor = Enumerable.Range(0, 10).Select(i => new Color(i / 10f, 0.5f, 1 - i / 10f, 1)).ToArray();
        logic.border = Add<Image>("border", t);
        logic.mainmoneyText = Text("balance", t);
        logic.betText = Text("total", t);
        logic.betDoubleText = Text("doubleTotal", t);
        logic.previewText = Text("preview", t);
        // preview is the transform of the preview text itself.
        logic.preview = logic.previewText.transform;
        logic.touchDisable = Obj("touchDisable", t, false);
        logic.toggleDisable = Obj("toggleDisable", t, false);
        logic.setsObj = Obj("setsObj", t);

        // The board: 120 fields in rows of 11 (ten cells, then the row total), then the column totals.
        var board = Add<ThousandKeyBoardControls>("board", t);
        board.thousandml = logic;
        logic.keyboardCon = board;
        board.inp = new TMP_InputField[120];
        logic.allTarget = new buttonHoldTripleFun[100];
        logic.multBets = new multipleBets[20];
        // Field i sits at row i / 11 and column i % 11. Indices 110 to 119 are the column totals.
        for (var i = 0; i < 120; i++)
        {
            var field = board.inp[i] = Field(i.ToString(), board.transform);
            if (i < 110 && i % 11 < 10)
            {
                // The cell index drops the total column: i = 25 is row 2, column 3, so k = 23.
                var k = i / 11 * 10 + i % 11;
                var cell = logic.allTarget[k] = field.gameObject.AddComponent<buttonHoldTripleFun>();
                cell.funtarget = logic;
                cell.inputField = field;
                cell.nameText = Text("label", field.transform);
                field.onValueChanged.AddListener(_ => cell.inputMoney());
                field.onSelect.AddListener(_ => cell.onselect());
                field.onDeselect.AddListener(_ => cell.onDeselect());
                // Cells skip the total wiring that follows.
                continue;
            }
            var total = field.gameObject.AddComponent<multipleBets>();
            total.thousandml = logic;
            total.tmpIn = field;
            total.tc = board;
            if (i < 110)
            {
                // A row total is named by its row's first cell. i = 32 is row 2, so Name is 20 and
                // the total lands in multBets[12].
                total.Name = i / 11 * 10;
                logic.multBets[10 + i / 11] = total;
                field.onEndEdit.AddListener(_ => total.horiZontalRows());
                field.onSelect.AddListener(_ => total.selectInputfieldHorizontal());
                field.onDeselect.AddListener(_ => total.selectInputfieldHorizontaDeselect());
            }
            else
            {
                // Column totals are named 0 to 9 and fill multBets[0] to multBets[9], ahead of the
                // row totals.
                total.Name = i - 110;
                logic.multBets[i - 110] = total;
                field.onEndEdit.AddListener(_ => total.verticalRows());
                field.onSelect.AddListener(_ => total.selectInputfieldVertical());
                field.onDeselect.AddListener(_ => total.selectInputfieldVerticalDeselect());
            }
        }
        // Family mode links each cell to its family: both digits and their cuts (digit + 5), either way round.
        for (var k = 0; k < 100; k++)
        {
            int a = k / 10, b = k % 10;
            // For k = 23, the digits 2 and 3 with their cuts 7 and 8 give 23, 32, 28, 82, 73, 37,
            // 78 and 87.
            var family = new[] { a, (a + 5) % 10 }.SelectMany(x => new[] { b, (b + 5) % 10 }.SelectMany(y => new[] { x * 10 + y, y * 10 + x }));
            // The cell itself comes first, and Distinct drops repeats. k = 55 yields only 55, 50,
            // 5 and 0.
            logic.allTarget[k].inputFieldArray = new[] { k }.Concat(family.Where(n => n != k).Distinct()).Select(n => logic.allTarget[n]).ToArray();
        }

        var rows = Obj("rows", t).transform;
        logic.rowTexts = Texts("totals", rows, 10);
        logic.rowRangeTwo = Texts("doubles", rows, 10);
        logic.rowRange = Texts("ranges", rows, 10);
        logic.multiplyTexts = Texts("factors", rows, 10);
        foreach (var f in logic.multiplyTexts) f.text = "*2";

        // Series and sets: toggles, buttons that show one, buttons that select only one.
        logic.series = new Toggle[10];
        logic.sets = new Toggle[10];
        logic.colorSets = new Image[10];
        var hk = logic.hkUP = Add<hockeyPageUpDown>("pageKeys", t);
        hk.sets = new Button[10];
        var seriesOnly = new Button[10];
        // Series are built before sets. Each of the ten indices gets a view button, an only button
        // and a toggle.
        foreach (var (group, isSet) in new[] { ("series", false), ("sets", true) })
        {
            var toggles = Obj(group, t).transform;
            var show = Obj(group + "View", t).transform;
            var only = Obj(group + "Only", t).transform;
            for (var i = 0; i < 10; i++)
            {
                var view = Button(i.ToString(), show, isSet ? logic.tripleLogicSets : logic.tripleLogicSeries);
                // A view button runs its tripleLogic handler first, then setsFromSeries or
                // seriesFromSets.
                view.onClick.AddListener(isSet ? logic.setsFromSeries : logic.seriesFromSets);
                var one = Button(i.ToString(), only, isSet ? logic.tripleLogicSetsClear : logic.tripleLogicSeriesClear);
                // Only the series' only buttons are kept, for api.seriesB below.
                if (!isSet) seriesOnly[i] = one;
                var toggle = Toggle(i.ToString(), toggles);
                var tt = toggle.gameObject.AddComponent<toggleThousand>();
                tt.toggle = toggle;
                tt.Parent = view;
                tt.thousandml = logic;
                // isSet and tt are fresh on each iteration, so each toggle calls the handler for
                // its own group.
                toggle.onValueChanged.AddListener(_ => { if (isSet) tt.toggleEnabledTwo(); else tt.toggleEnabled(); });
                // For sets, the toggle's image is kept in colorSets, and hk.sets holds the view
                // buttons.
                if (isSet) { logic.sets[i] = toggle; logic.colorSets[i] = toggle.image; hk.sets[i] = view; }
                else logic.series[i] = toggle;
            }
        }
        // This is the only button of series 1.
        api.seriesB = seriesOnly[1];
        logic.allSeries = Toggle("allSeries", t, _ => logic.allSeriesToggle());
        // The bulk set toggles carry a set's index as their name, which the set logic parses.
        logic.allSets = Toggle("0", Obj("allSets", t).transform, _ => logic.allSetsToggle());
        logic.half = Toggle("0", Obj("firstHalf", t).transform, _ => logic.allSetsToggleFirstHalf());
        logic.secondHalf = Toggle("0", Obj("secondHalf", t).transform, _ => logic.allSetsToggleSecondHalf());

        // Modes, chips and fills.
        logic.ftwo = Button("ftwo", t, logic.ftwoFunc);
        logic.fthree = Button("fthree", t, logic.fthreeFunc);
        // fthree starts not interactable, while logic.fThree was set true above.
        logic.fthree.interactable = false;
        logic.familyTogg = Toggle("family", t, _ => logic.family());
        var factors = Obj("factorMarks", t).transform;
        // The four factor toggles get no handler here.
        logic.twoMult = Toggle("two", factors);
        logic.fourMult = Toggle("four", factors);
        logic.sixMult = Toggle("six", factors);
        logic.tenMult = Toggle("ten", factors);
        Chips(logic, t);
        Button("even", t, logic.evenButtons);
        Button("odd", t, logic.oddButtons);
        Button("all", t, logic.allButtons);
        var rowFill = Obj("rowFill", t).transform;
        var columnFill = Obj("columnFill", t).transform;
        // Row-fill buttons are named 0, 10, …, 90, matching the row totals' Name values, and
        // column-fill buttons 0 to 9, matching the column totals'. Each group shares one handler.
        for (var i = 0; i < 10; i++)
        {
            Button((i * 10).ToString(), rowFill, logic.horiZontalRows);
            Button(i.ToString(), columnFill, logic.verticalRows);
        }
        Button("allRows", t, logic.allRowsthree);
        Button("clear", t, logic.clearFunc);
        Button("cancelBets", t, logic.cancelBetRight);
        Button("cancelSaved", t, logic.cancelbetClear);

        // Tickets, reprints and advance draws.
        Tickets(logic, api, t);

        // The draw, the balance and the results.
        api.mainMoneyText = logic.mainmoneyText;
        api.timetext = Text("timer", t);
        api.nextDrawText = Text("nextDraw", t);
        api.currentDraw = Text("currentDraw", t);
        api.playerID = Text("player", t);
        api.ticketNumPrint = Text("lastTicket", t);
        // Gives a hundred result texts, against ten in the 3D scene.
        api.resultText = Texts("results", t, 100);
        // The 3D entry collections are set to empty arrays, since this board builds none of those
        // fields.
        api.resultsText = new TextMeshProUGUI[0];
        api.fields = new pattaIndiField[0];
        api.pattarange = new pattaRange[0];
        api.pattamult = new pattaMultBets[0];
        api.twox = Obj("twox", t, false);
        api.threex = Obj("threex", t, false);
        // The 2X and 3X marks are texts under objects added with false.
        Text("mark", api.twox.transform, "2X");
        Text("mark", api.threex.transform, "3X");
        var hide = Obj("hide", t).transform;
        api.hideButtons = Enumerable.Range(0, 3).Select(i => Button(i.ToString(), hide, api.hide)).ToArray();
        Scan(api, t);
        Prompts(api, t);
        // This scene's results panel is the resultsIndiApk one, while the 3D scene builds its own
        // dates and rows.
        ResultsPanel(api, t);
        Leave(logic, api, t);
        Fill(api, "anim", "winPanel", "ticketInfoText", "animationObj", "indiPanel");
    }
}
