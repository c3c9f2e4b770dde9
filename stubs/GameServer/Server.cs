// Stand-in for the game's web server: a small HTTP server on 127.0.0.1 with its state in memory.
// Requests arrive as http://127.0.0.1:PORT/<original host>/Home/<endpoint>?<query>; the original
// host tells the games apart. Users come from users.json beside it. Payout rules: README.md.
using System.Globalization;
using System.Net;
using System.Text;
using System.Text.Json;
using System.Web;

namespace GameServer;

public enum Game { Thousand, ThreeD }

public class User
{
    public string id { get; set; }
    public string password { get; set; }
    public double balance { get; set; }
    public string agent { get; set; }
    public string name { get; set; }
}

public class Ticket
{
    public string Number, Retailer;
    public Game Game;
    public long Draw;
    public List<(string number, int qty, string kind)> Bets = new();
    public double Points;
    public bool Cancelled, Claimed;
}

public sealed class Server : IDisposable
{
    static readonly DateTime Epoch = new DateTime(2020, 1, 1);
    static readonly string[] WinTypes = { "1X", "2X", "3X" };
    readonly HttpListener listener = new HttpListener();
    readonly Dictionary<string, User> users;
    public readonly Dictionary<string, Ticket> Tickets = new();
    TimeSpan offset;
    long lastTicket = DateTime.Now.Ticks / TimeSpan.TicksPerSecond % 100000000 * 10;

    /// <summary>The version that logins answer: the engine's own unless GAME_SERVER_VERSION says otherwise.</summary>
    public string Version = Environment.GetEnvironmentVariable("GAME_SERVER_VERSION") ?? UnityEngine.Application.version;

    Server(string usersFile)
    {
        users = JsonSerializer.Deserialize<List<User>>(File.ReadAllText(usersFile)).ToDictionary(u => u.id);
    }

    public static Server Start(int port, string usersFile = null)
    {
        var server = new Server(usersFile ?? Path.Combine(AppContext.BaseDirectory, "users.json"));
        server.listener.Prefixes.Add($"http://127.0.0.1:{port}/");
        server.listener.Start();
        new Thread(server.Serve) { IsBackground = true }.Start();
        return server;
    }

    public void Dispose() => listener.Close();

    public DateTime Now => DateTime.Now + offset;
    public User UserOf(string id) => users[id];

    /// <summary>Moves the draw clock forward; for tests only.</summary>
    public void MoveClock(TimeSpan by) { lock (this) offset += by; }

    public static DateTime DrawTime(long draw) => Epoch.AddMinutes(draw * 15);
    public static long DrawOf(DateTime time) => (long)Math.Floor((time - Epoch).TotalMinutes / 15);

    /// <summary>A thousand draw: one number "ijxx" for each series i and set j.</summary>
    public static string[] ThousandResult(long draw)
    {
        var random = new Random(HashCode.Combine(draw, 1));
        return Enumerable.Range(0, 100).Select(slot => slot.ToString("00") + random.Next(100).ToString("00")).ToArray();
    }

    /// <summary>A 3D draw: three digits.</summary>
    public static string ThreeDResult(long draw) => new Random(HashCode.Combine(draw, 2)).Next(1000).ToString("000");

    /// <summary>The draw's bonus number and its wintype.</summary>
    public static (string number, string wintype) Bonus(Game game, long draw)
    {
        var random = new Random(HashCode.Combine(draw, 3));
        var number = game == Game.Thousand ? ThousandResult(draw)[random.Next(100)] : ThreeDResult(draw);
        return (number, WinTypes[random.Next(3)]);
    }

    /// <summary>The winning rows of a ticket: number, wintype and points.</summary>
    public static List<(string number, string kind, string wintype, int points)> Wins(Ticket t)
    {
        var wins = new List<(string, string, string, int)>();
        if (t.Game == Game.Thousand)
        {
            var result = ThousandResult(t.Draw);
            var bonus = Bonus(Game.Thousand, t.Draw);
            foreach (var (number, qty, kind) in t.Bets)
            {
                if (number.Length != 4 || result[int.Parse(number.Substring(0, 2))] != number) continue;
                var wintype = bonus.number == number ? bonus.wintype : "1X";
                wins.Add((number, kind, wintype, qty * 180 * (wintype[0] - '0')));
            }
            return wins;
        }
        var digits = ThreeDResult(t.Draw);
        foreach (var (number, qty, kind) in t.Bets)
        {
            var won = kind switch
            {
                "STR" => number == digits ? 900 : 0,
                "BOX" => number.Length == 3 && string.Concat(number.OrderBy(c => c)) == string.Concat(digits.OrderBy(c => c)) ? 150 : 0,
                "FP" => number == digits.Substring(0, 2) ? 90 : 0,
                "BP" => number == digits.Substring(1, 2) ? 90 : 0,
                "SP" => number == "" + digits[0] + digits[2] ? 90 : 0,
                _ => 0,
            };
            if (won > 0) wins.Add((number, kind, "1X", qty * won));
        }
        return wins;
    }

    void Serve()
    {
        while (listener.IsListening)
        {
            HttpListenerContext context;
            try { context = listener.GetContext(); } catch { return; }
            // A request still open when the server stops has no one left to answer.
            ThreadPool.QueueUserWorkItem(_ => { try { Answer(context); } catch (ObjectDisposedException) { } catch (HttpListenerException) { } });
        }
    }

    void Answer(HttpListenerContext context)
    {
        var status = 200;
        object body;
        try
        {
            var parts = context.Request.Url.AbsolutePath.Trim('/').Split('/');
            var game = parts[0] is "api-two.example" or "draws-b.example" ? Game.ThreeD : Game.Thousand;
            var query = HttpUtility.ParseQueryString(context.Request.Url.Query);
            if (context.Request.HasEntityBody)
                query.Add(HttpUtility.ParseQueryString(new StreamReader(context.Request.InputStream).ReadToEnd()));
            lock (this) body = Handle(parts.Length > 2 ? parts[2] : "", game, k => query[k] ?? "");
        }
        catch (Exception e)
        {
            status = 500;
            body = new { Message = e.Message };
        }
        if (body == null) { status = 404; body = new { Message = "Not found" }; }
        var bytes = Encoding.UTF8.GetBytes(JsonSerializer.Serialize(body));
        context.Response.StatusCode = status;
        context.Response.ContentType = "application/json";
        context.Response.OutputStream.Write(bytes);
        context.Response.Close();
    }

    static string Hm(DateTime t) => t.ToString("h:mm tt", CultureInfo.InvariantCulture);
    static string Full(DateTime t) => t.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);

    object Handle(string endpoint, Game game, Func<string, string> arg)
    {
        var latest = DrawOf(Now);
        switch (endpoint.ToLowerInvariant())
        {
            case "loginclient":
            {
                if (!users.TryGetValue(arg("username"), out var u) || u.password != arg("password"))
                    return new { Status = false, Message = "Invalid user id or password" };
                return new { Status = true, BALANCE_POINTS = u.balance, Message = "", ISACTIVE = "Y", AgentID = u.agent, version = Version, CustomerName = u.name, CustomerID = u.id, parentid = u.agent };
            }
            case "getsp_get_point_balance":
                return users.TryGetValue(arg("username"), out var user) ? new[] { new { BALANCE_POINTS = user.balance } } : Array.Empty<object>();
            case "fun_sp_lastresult":
                if (game == Game.Thousand)
                    return ThousandRows(latest).Select(r => new { DrawID = latest.ToString(), r.drawtime, r.drawtimeFULL, r.result });
                return Enumerable.Range(0, 10).Select(i => latest - i).Select(d => ThreeDRow(d));
            case "get_wintype_details":
            {
                var draw = long.Parse(arg("drawid"));
                var (number, wintype) = Bonus(game, draw);
                return new[] { new { drawid = draw.ToString(), number, wintype } };
            }
            case "saveticket_generatenew2":
                return new { TicketNumber = (++lastTicket).ToString() };
            case "saveticket_advance10":
                return Save(game, arg);
            case "fun_get_ticketdetails":
                return Scan(arg("ticketnumber"), arg("retailerid"));
            case "fun_sp_update_ticket":
            case "fun_sp_update_ticket_desktop":
                return Claim(arg("ticketnumber"), arg("retailerid"));
            case "fun_sp_get_ticket_win_details":
                return Tickets.TryGetValue(arg("ticketnumber"), out var won)
                    ? Wins(won).Select(w => new { ntype = w.kind, w.number, winningpoints = w.points, NARRATION = "Win" })
                    : Array.Empty<object>();
            case "fun_delete_last_ticket":
                return new[] { Delete(arg("drawid"), arg("retailerid")) };
            case "fun_get_sp_searchresult_datewise":
            {
                var date = DateTime.ParseExact(arg("DRAWDATE1"), "yyyy-M-d", CultureInfo.InvariantCulture);
                var draws = new List<long>();
                for (var d = Math.Min(latest, DrawOf(date.AddDays(1)) - 1); d >= DrawOf(date); d--) draws.Add(d);
                return game == Game.Thousand ? draws.SelectMany(ThousandRows).Select(r => new { r.result, r.drawtime, r.drawtimeFULL }) : draws.Select(ThreeDRow);
            }
        }
        return null;
    }

    /// <summary>A thousand draw as ten rows, one a series, each ", i0xx, i1xx, ..., i9xx".</summary>
    static IEnumerable<(string result, string drawtime, string drawtimeFULL)> ThousandRows(long draw)
    {
        var result = ThousandResult(draw);
        var time = DrawTime(draw);
        return Enumerable.Range(0, 10).Select(i => (string.Concat(result.Skip(i * 10).Take(10).Select(n => ", " + n)), Hm(time), Full(time)));
    }

    static object ThreeDRow(long draw)
    {
        var digits = ThreeDResult(draw);
        var time = DrawTime(draw);
        return new
        {
            DrawID = draw.ToString(), drawtime = Hm(time), drawtimeFULL = Full(time), result = "3D " + digits,
            STRAIGHT = digits, BoxString = string.Concat(digits.OrderBy(c => c)),
            FP = digits.Substring(0, 2), BP = digits.Substring(1, 2), SP = "" + digits[0] + digits[2],
        };
    }

    object Save(Game game, Func<string, string> arg)
    {
        var user = users[arg("retailerid")];
        var points = double.Parse(arg("totalpoints"), CultureInfo.InvariantCulture);
        if (points > user.balance) return new { Balance = user.balance, Status = "False", redt = "" };
        var at = DateTime.ParseExact(arg("drawtime"), "HH:mm", CultureInfo.InvariantCulture);
        var draw = DrawOf(Now.Date + at.TimeOfDay);
        if (draw <= DrawOf(Now)) draw += 96;
        var t = new Ticket { Number = arg("ticketnumber"), Retailer = user.id, Game = game, Draw = draw, Points = points };
        var numbers = arg("number").Split(',', StringSplitOptions.RemoveEmptyEntries);
        var qtys = arg("qty").Split(',', StringSplitOptions.RemoveEmptyEntries);
        var kinds = arg("point").Split(',', StringSplitOptions.RemoveEmptyEntries);
        for (var i = 0; i < numbers.Length; i++) t.Bets.Add((numbers[i], int.Parse(qtys[i]), i < kinds.Length ? kinds[i] : "A"));
        Tickets[t.Number] = t;
        user.balance -= points;
        return new { Balance = user.balance, Status = "True", redt = Full(Now) };
    }

    object Scan(string number, string retailer)
    {
        string message = null;
        if (!Tickets.TryGetValue(number, out var t)) message = "Invalid Ticket.";
        else if (t.Retailer != retailer) message = "Invalid Counter.";
        else if (t.Cancelled) message = "Ticket is Cancelled.";
        else if (t.Draw > DrawOf(Now)) message = "Result not declared yet.";
        else if (t.Claimed) message = "Ticket already claimed";
        else if (Wins(t).Count == 0) message = "No Winning.";
        if (message != null) return new[] { new { Message = message, NARRATION = message, number, winningpoints = 0, wintype = "" } };
        return Wins(t).Select(w => new { Message = "", NARRATION = "Win", w.number, winningpoints = w.points, w.wintype });
    }

    object Claim(string number, string retailer)
    {
        var user = users[retailer];
        if (!Tickets.TryGetValue(number, out var t) || t.Retailer != retailer || t.Claimed || t.Cancelled || t.Draw > DrawOf(Now) || Wins(t).Count == 0)
            return new[] { new { Status = "False", Balance = user.balance } };
        t.Claimed = true;
        user.balance += Wins(t).Sum(w => w.points);
        return new[] { new { Status = "True", Balance = user.balance } };
    }

    object Delete(string number, string retailer)
    {
        var user = users[retailer];
        if (!Tickets.TryGetValue(number, out var t) || t.Retailer != retailer || t.Cancelled)
            return new { Message = "Ticket not found", Balance = user.balance };
        if (t.Draw <= DrawOf(Now)) return new { Message = "Draw is over", Balance = user.balance };
        t.Cancelled = true;
        user.balance += t.Points;
        return new { Message = "Ticket deleted", Balance = user.balance };
    }
}
