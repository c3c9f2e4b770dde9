// The host's part: the build settings, and each scene's objects and wiring as the scene would hold them.
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using static Example.Ui;

namespace Example;

public static partial class Scenes
{
    /// <summary>
    /// Directory.CreateDirectory leaves existing folders as they are, so repeated runs keep earlier
    /// receipts. Build indices 0 to 7 then map names to the builders below.
    /// </summary>
    public static void Register()
    {
        // The receipt folders, as a player's installed data folder holds them; a new user's login empties two of them.
        foreach (var game in new[] { "thousand", "hockey", "future", "horse" }) Directory.CreateDirectory(Path.Combine(Application.dataPath, "printHistory", game));
        // Index 0 is the scene Program loads first.
        SceneManager.AddToBuild(0, "login", Login);
        SceneManager.AddToBuild(1, "thousand", Thousand);
        SceneManager.AddToBuild(2, "results", Results);
        SceneManager.AddToBuild(3, "hockey", Hockey);
        SceneManager.AddToBuild(4, "closed", Closed);
        SceneManager.AddToBuild(5, "horse", Horse);
        SceneManager.AddToBuild(6, "card", Card);
        SceneManager.AddToBuild(7, "football", Football);
    }

    static void Login()
    {
        // allval is its own root object, added before the login canvas.
        Add<allval>("allVal");
        var canvas = Obj("login");
        var login = canvas.AddComponent<loginID>();
        login.logId = Field("logId", canvas.transform);
        login.passwordId = Field("passwordId", canvas.transform);
        login.exclam = Obj("exclam", canvas.transform, false);
        // Each message is a text under its object, which is added with false.
        Text("text", login.exclam.transform, "Wrong id or password");
        login.updateVersion = Obj("updateVersion", canvas.transform, false);
        Text("text", login.updateVersion.transform, "A new version is out: please update");
        login.networkErrortext = Text("networkError", canvas.transform);
        Button("enter", canvas.transform, login.EnterFunc);
        Button("reports", canvas.transform, login.reportOpen);
        Button("exit", canvas.transform, login.exitFunc);
        Button("numKeyboard", canvas.transform, login.numKeyboard);
        // Five buttons, each bound to its own loginID handler.
        Button("indiaTime", canvas.transform, login.changeTimeZone);
    }

    static void Closed()
    {
        var canvas = Obj("closed");
        // The closed scene holds only this text.
        Text("text", canvas.transform, "Closed: draws begin at 07:45");
    }
}
