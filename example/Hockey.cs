// The host's part: scene 3, the 3D game (called hockey in the code), built as the scene would hold it.
using TMPro;
using UnityEngine;
using static Example.Ui;

namespace Example;

public static partial class Scenes
{
    /// <summary>The five kinds of 3D bet: the name sent for each number, its label, its length.</summary>
    static readonly (string name, string label, int length)[] Kinds =
        { ("STR,", "STR ", 3), ("BOX,", "BOX ", 3), ("FP,", "FP ", 2), ("BP,", "BP ", 2), ("SP,", "SP ", 2) };

    static void Hockey()
    {
        var canvas = Obj("hockey");
        var t = canvas.transform;
        // logic and api point at each other, and the balance text below is one object held by
        // both.
        var logic = Add<thousandmainLogic>("logic", t);
        var api = Add<apiMain>("api", t);
        logic.apimain = api;
        api.TmainLogic = logic;
        // Gives ten flags each for series and sets.
        logic.seriesBool = new bool[10];
        logic.setsBool = new bool[10];
        logic.mainmoneyText = api.mainMoneyText = Text("balance", t);
        logic.betText = Text("total", t);
        logic.betDoubleText = Text("doubleTotal", t);
        logic.touchDisable = Obj("touchDisable", t, false);
        Chips(logic, t);

        // Entries: tmp holds ten three-digit entries, then ten fields of each kind; tmpTwo the ranges' ends.
        var keys = logic.kpatta = Add<keyboardPatta>("keys", t);
        keys.thousandml = logic;
        var entries = Obj("entries", t).transform;
        // The fields are named "0" to "59" under entries. Kind k in Kinds order holds indices 10k
        // + 10 to 10k + 19, so FP (k = 2) holds 30 to 39.
        keys.tmp = Enumerable.Range(0, 60).Select(i => Field(i.ToString(), entries)).ToArray();
        api.fields = new pattaIndiField[50];
        for (var i = 0; i < 50; i++)
        {
            // Field i of api.fields is entry field 10 + i and takes kind i / 10. For i = 23 that
            // is field 33 and Kinds[2], FP with length 2.
            var input = keys.tmp[10 + i];
            var f = api.fields[i] = input.gameObject.AddComponent<pattaIndiField>();
            (f.objName, f.objname, f.limit) = Kinds[i / 10];
            f.inputfield = input;
            f.thousandml = logic;
            input.onValueChanged.AddListener(_ => f.checkForRepeat());
            input.onEndEdit.AddListener(_ => f.checkInputValues());
            input.onSelect.AddListener(_ => f.selectInputfieldVertical());
            input.onDeselect.AddListener(_ => f.selectInputfieldVerticalDeselect());
        }
        // Each three-digit entry i is linked to the field at the same position in every kind, so
        // entry 3 is linked to fields 13, 23, 33, 43 and 53.
        api.pattamult = Enumerable.Range(0, 10).Select(i =>
        {
            var m = keys.tmp[i].gameObject.AddComponent<pattaMultBets>();
            m.thousandml = logic;
            m.tmpIn = keys.tmp[i];
            m.Name = i;
            (m.straight, m.box, m.fp, m.bp, m.sp) = (keys.tmp[10 + i], keys.tmp[20 + i], keys.tmp[30 + i], keys.tmp[40 + i], keys.tmp[50 + i]);
            m.tmpIn.onValueChanged.AddListener(_ => m.setInput());
            m.tmpIn.onSelect.AddListener(_ => m.selectInputfieldVertical());
            m.tmpIn.onDeselect.AddListener(_ => m.selectInputfieldVerticalDeselect());
            return m;
        }).ToArray();
        var ranges = Obj("ranges", t).transform;
        // Ten range fields form five pairs, one pair per kind. Even indices are the first field of
        // a pair and odd indices the second.
        keys.tmpTwo = Enumerable.Range(0, 10).Select(i => Field(i.ToString(), ranges)).ToArray();
        api.pattarange = Enumerable.Range(0, 10).Select(i =>
        {
            var r = keys.tmpTwo[i].gameObject.AddComponent<pattaRange>();
            r.apimain = api;
            // r.from is 1 on the first field of a pair and 0 on the second.
            r.from = i % 2 == 0 ? 1 : 0;
            (r.fromField, r.toField) = (keys.tmpTwo[i - i % 2], keys.tmpTwo[i - i % 2 + 1]);
            (r.pattaName, r.pattaPr, r.textLimit) = Kinds[i / 2];
            r.limit = 9;
            // Both members of pair i / 2 share their from and to fields and their kind. For i = 5
            // that is fields 4 and 5 with Kinds[2], and checkSame is 20, the index in api.fields
            // of the first FP field.
            r.checkSame = i / 2 * 10;
            keys.tmpTwo[i].onSelect.AddListener(_ => r.selectInputfieldVertical());
            keys.tmpTwo[i].onDeselect.AddListener(_ => r.selectInputfieldVerticalDeselect());
            return r;
        }).ToArray();
        // Only odd indices are wired. Both members of a pair hold the same from and to fields, so
        // wiring once per pair registers each end-edit and deselect handler once rather than
        // twice.
        for (var i = 1; i < 10; i += 2)
        {
            var r = api.pattarange[i];
            r.fromField.onEndEdit.AddListener(_ => r.fromFieldCheck());
            r.toField.onEndEdit.AddListener(_ => r.setRange());
            r.toField.onDeselect.AddListener(_ => r.setRangeafter());
        }

        // Tickets, advance draws, scanning and the results.
        Tickets(logic, api, t);
        api.timetext = Text("timer", t);
        api.nextDrawText = Text("nextDraw", t);
        api.lastdraw = Text("lastDraw", t);
        (api.straight, api.box, api.fp, api.bp, api.sp) = (Text("straight", t), Text("box", t), Text("fp", t), Text("bp", t), Text("sp", t));
        // Gives ten result texts, against a hundred on the thousand board.
        api.resultText = Texts("results", t, 10);
        api.playerID = Text("player", t);
        api.ticketNumPrint = Text("lastTicket", t);
        api.lastPoints = Text("lastPoints", t);
        api.twox = Obj("twox", t, false);
        api.threex = Obj("threex", t, false);
        Scan(api, t);
        Prompts(api, t);
        Button("resultsOpen", t, api.resultsOpen);
        var panel = api.resultPanel = Obj("resultsPanel", t, false);
        var p = panel.transform;
        // dayContain is the one shared LongMonths list, not a copy.
        api.dayContain = LongMonths;
        (api.month, api.day, api.year) = Dates(p, api.dayAdjust);
        // The label is the caption text of the day dropdown.
        api.label = api.day.captionText;
        api.viewButton = Button("view", p, api.dateChange);
        Button("close", p, api.exitResults);
        api.dateClear = Text("date", p);
        api.indiParent = Obj("rows", p).transform;
        api.indiObj = DrawRow();
        var hide = Obj("hide", t).transform;
        // All three hide buttons call api.hide and differ only by their names "0" to "2".
        api.hideButtons = Enumerable.Range(0, 3).Select(i => Button(i.ToString(), hide, api.hide)).ToArray();
        Leave(logic, api, t);
        Fill(api, "anim", "winPanel", "ticketInfoText", "animationObj", "indiPanel");
    }
}
