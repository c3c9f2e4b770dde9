// Stand-in for the game's web server: starts it on 127.0.0.1 and serves until it is stopped.
// The port comes from the first argument, else GAME_SERVER_PORT, else 5080.
var port = args.Length > 0 ? int.Parse(args[0]) : int.Parse(Environment.GetEnvironmentVariable("GAME_SERVER_PORT") ?? "5080");
using var server = GameServer.Server.Start(port);
Console.WriteLine($"game server stand-in on http://127.0.0.1:{port}");
Thread.Sleep(Timeout.Infinite);
