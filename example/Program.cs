// The host's part: registers the scenes, runs the frames and reads typed commands from standard input.
using System.Collections.Concurrent;
using UnityEngine;
using UnityEngine.SceneManagement;

var lines = new BlockingCollection<string>();
new Thread(() =>
{
    for (string line; (line = Console.ReadLine()) != null;) lines.Add(line);
    lines.CompleteAdding();
}) { IsBackground = true }.Start();

Example.Scenes.Register();
SceneManager.LoadScene(0);
Engine.Run(0.2);
while (!Engine.QuitRequested && !lines.IsCompleted)
{
    if (lines.TryTake(out var line, 10)) { if (!Example.Commands.Run(line)) break; }
    else Engine.Frame();
}
