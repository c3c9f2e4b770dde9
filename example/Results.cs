// The host's part: scene 2, the results, built as the scene would hold it.
using UnityEngine;
using UnityEngine.UI;
using static Example.Ui;

namespace Example;

public static partial class Scenes
{
    static void Results()
    {
        var canvas = Obj("results");
        var t = canvas.transform;
        var results = canvas.AddComponent<resultApk>();
        var quit = canvas.AddComponent<quitGame>();
        var thousand = Obj("thousand", t);
        // The thousand part is active, while the "3d" part is added with false.
        var threeD = Obj("3d", t, false);
        // The date controls go on the canvas itself, while draws and rows go under "thousand". The
        // view button calls results.dateChange rather than r.dateChange, and results then shares
        // r's date controls.
        var r = results.rapk = IndiResults(thousand.AddComponent<resultsIndiApk>(), t, thousand.transform, results.dateChange);
        (results.dayContain, results.month, results.day, results.year, results.label) = (r.dayContain, r.month, r.day, r.year, r.label);
        Button("exit", thousand.transform, r.exitResults);
        Button("exitApp", t, r.exitApp);
        Button("quit", t, quit.quit);
        Button("refresh", t, quit.openResult);
        Button("close", t, results.Exit);
        var games = Obj("games", t).transform;
        results.games = new[] { Button("0", games, results.openPanels), Button("1", games, results.openPanels) };
        // Game button 0 starts not interactable. games, parents and formParents share index order:
        // 0 is thousand and 1 is the 3D part.
        results.games[0].interactable = false;
        results.parents = new[] { thousand, threeD };
        results.formParents = new[] { r.indiParent, Obj("rows", threeD.transform).transform };
        results.hockeyPref = DrawRow();
        Fill(results);
    }
}
