// The host's part: the horse, card and football scenes, loaded by name, built as the scenes would hold them.
using UnityEngine;
using UnityEngine.UI;
using static Example.Ui;

namespace Example;

public static partial class Scenes
{
    static void Horse()
    {
        var canvas = Obj("horse");
        var t = canvas.transform;
        var logic = Add<mainLogicATwo2>("logic", t);
        logic.betText = Text("total", t);
        logic.nextDrawText = Text("nextDraw", t);
        var cells = Obj("horses", t).transform;
        // Creates ten horseBet cells named "1" to "10", whose names run from "Horse 1" to "Horse
        // 10".
        logic.all = Enumerable.Range(1, 10).Select(i => { var c = Add<horseBet>(i.ToString(), cells); c.names = "Horse " + i; return c; }).ToArray();

        var print = Add<print2>("print", t);
        print.wheelrotation = logic;
        Button("reprintList", t, print.reprint);
        var panel = logic.reprintObj = Obj("reprints", t);
        // logic.reprintObj holds the panel object, while print.reprintObj takes the row components
        // that ReprintRows returns.
        print.reprintObj = ReprintRows(panel.transform, print.pathSelect, print.ReprintButton, print.ViewFile, print.closePrint);

        // The race object is added with false and is switched on only by the runRace button below.
        var race = Add<raceMain>("race", t, false);
        race.mainlogic = logic;
        var track = Obj("track", t).transform;
        // Creates eight horses spaced 0.1 apart along x, from 0 to 0.7. horsespeed and
        // horsespeedRef hold the same array, and textNums holds the transforms of the same horses.
        race.horsespeed = race.horsespeedRef = Enumerable.Range(0, 8).Select(i =>
        {
            var h = Add<horseSpeed>("horse" + i, track);
            h.transform.position = new Vector3(0.1f * i, 0, 0);
            return h;
        }).ToArray();
        race.horsespeedOne = race.horsespeed[0];
        race.textNums = race.horsespeed.Select(h => h.transform).ToArray();
        race.cam = Add<Camera>("camera", t);
        race.cineCamera = Obj("droneCamera", t, false);
        race.camShake = race.cineCamera.AddComponent<Animator>();
        race.one = Add<cameraHelp>("cameraHelp", t);
        // anims and jocAnims share one empty array.
        race.anims = race.jocAnims = new Animator[0];
        race.material = new GameObject[0];
        race.closedDoors = Obj("closedGates", track);
        race.OpenDoors = Obj("openGates", track, false);
        race.finalObj = Obj("result", t, false);
        race.finalImage = Add<Image>("image", race.finalObj.transform);
        // Creates ten sprites named horse0 to horse9, one for each index from 0 to 9.
        race.ims = Enumerable.Range(0, 10).Select(i => new Sprite { name = "horse" + i }).ToArray();
        Button("runRace", t, () => race.gameObject.SetActive(true));
        Button("drone", t, race.cineCameraFunc);
        Button("endRace", t, race.endRaceFunc);
        Button("showResult", t, race.imageResult);
    }

    /// <summary>
    /// Card and football differ only in their panel and logic types.
    /// </summary>
    static void Card() => DrawsPanel<cardGameAdvance, mainLogicATwo>("card");
    static void Football() => DrawsPanel<footballAdvanceBet, mainLogicATwo3>("football");

    /// <summary>A game whose only piece here is its advance-draws panel.</summary>
    static void DrawsPanel<TPanel, TLogic>(string game) where TPanel : MonoBehaviour, new() where TLogic : mainLogicATwo, new()
    {
        var t = Obj(game).transform;
        var logic = Add<TLogic>("logic", t);
        logic.betText = Text("total", t);
        var panel = Add<TPanel>("advance", t, false);
        // TPanel is known here only as a MonoBehaviour, so its members are reached through dynamic
        // and bound by name as each line runs. A member missing on the panel type throws at that
        // line.
        dynamic p = panel;
        p.MainLogic = logic;
        p.mainParent = panel.gameObject;
        p.timeToogles = Slots(panel.transform);
        // The handlers capture p, so each method is bound only when the event fires.
        p.selectNums = Field("count", panel.transform, _ => p.numSelect());
        p.allButton = Button("selectAll", panel.transform, () => p.selectAll());
        Button("clear", panel.transform, () => p.clearAll());
        Button("close", panel.transform, () => p.closeAdvancePanel());
        p.totalText = Text("remaining", panel.transform);
        p.selectedText = Text("selected", panel.transform);
        Button("advanceOpen", t, () => p.openAdvancePanel());
        // Here delect has a button of its own, while the advance panel of the thousand and hockey
        // scenes runs it from its close button.
        Button("delect", panel.transform, () => p.delect());
    }
}
