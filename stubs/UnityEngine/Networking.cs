// Stand-in for the Unity engine: scene loading and web requests.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex;
        public string name;
    }

    public static class SceneManager
    {
        static readonly List<(int index, string name, Action build)> scenes = new List<(int, string, Action)>();
        internal static int activeIndex = Engine.NoScene;
        static int? pending;

        /// <summary>The build settings: a scene by its build index and name, and how it is built.</summary>
        public static void AddToBuild(int index, string name, Action build)
        {
            scenes.RemoveAll(s => s.index == index);
            scenes.Add((index, name, build));
        }

        public static Scene GetActiveScene() => new Scene { buildIndex = activeIndex, name = scenes.FirstOrDefault(s => s.index == activeIndex).name };

        /// <summary>
        /// A build index that is not in the build throws here, while Unity logs an error and goes
        /// on without loading.
        /// </summary>
        public static void LoadScene(int sceneBuildIndex)
        {
            if (!scenes.Any(s => s.index == sceneBuildIndex))
                throw new ArgumentException($"Scene with build index {sceneBuildIndex} couldn't be loaded because it is not in the build settings");
            pending = sceneBuildIndex;
        }

        public static void LoadScene(string sceneName)
        {
            var s = scenes.FirstOrDefault(s => s.name == sceneName);
            if (s.build == null)
                throw new ArgumentException($"Scene '{sceneName}' couldn't be loaded because it has not been added to the build settings");
            pending = s.index;
        }

        internal static void LoadPending()
        {
            if (pending is not int index) return;
            pending = null;
            foreach (var g in Engine.objects.Where(g => g.transform.parent == null && g.scene == activeIndex).ToList()) Engine.DestroyNow(g);
            activeIndex = index;
            Engine.Build(index, scenes.First(s => s.index == index).build);
        }
    }
}

namespace UnityEngine.Networking
{
    public class WWWForm
    {
        internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
        public void AddField(string fieldName, string value) => fields.Add(new KeyValuePair<string, string>(fieldName, value));
        public void AddField(string fieldName, int i) => AddField(fieldName, i.ToString());
    }

    public class DownloadHandler
    {
        public string text { get; internal set; } = "";
    }

    public class UnityWebRequestAsyncOperation : AsyncOperation
    {
        internal Task task;
        public override bool isDone => task.IsCompleted;
    }

    /// <summary>A web request over HttpClient. GAME_SERVER, when set, receives every request,
    /// with the original host as the first segment of the path.</summary>
    public class UnityWebRequest : IDisposable
    {
        static readonly HttpClient client = new HttpClient { Timeout = System.Threading.Timeout.InfiniteTimeSpan };
        readonly string url;
        readonly HttpMethod method;
        readonly WWWForm form;
        public int timeout;
        public string error { get; private set; }
        public DownloadHandler downloadHandler { get; } = new DownloadHandler();

        UnityWebRequest(string url, HttpMethod method, WWWForm form) { this.url = url; this.method = method; this.form = form; }

        public static UnityWebRequest Get(string uri) => new UnityWebRequest(uri, HttpMethod.Get, null);
        public static UnityWebRequest Post(string uri, WWWForm form) => new UnityWebRequest(uri, HttpMethod.Post, form);
        public static string EscapeURL(string s) => System.Net.WebUtility.UrlEncode(s);

        /// <summary>The response is released when it is read; nothing else is held.</summary>
        public void Dispose() { }

        static string Target(string url)
        {
            var server = Environment.GetEnvironmentVariable("GAME_SERVER");
            if (string.IsNullOrEmpty(server)) return url;
            var u = new Uri(url);
            return server.TrimEnd('/') + "/" + u.Authority + u.PathAndQuery;
        }

        public UnityWebRequestAsyncOperation SendWebRequest() => new UnityWebRequestAsyncOperation { task = Send() };

        /// <summary>
        /// Any failure other than the timeout gets the one error text below whatever its cause.
        /// Unity gives separate texts, such as one for a host name that cannot be resolved.
        /// </summary>
        async Task Send()
        {
            try
            {
                using var cancel = new System.Threading.CancellationTokenSource();
                if (timeout > 0) cancel.CancelAfter(TimeSpan.FromSeconds(timeout));
                var request = new HttpRequestMessage(method, Target(url));
                if (form != null) request.Content = new FormUrlEncodedContent(form.fields);
                using var response = await client.SendAsync(request, cancel.Token);
                downloadHandler.text = await response.Content.ReadAsStringAsync();
                if (!response.IsSuccessStatusCode) error = $"HTTP/1.1 {(int)response.StatusCode} {response.ReasonPhrase}";
            }
            catch (OperationCanceledException) { error = "Request timeout"; }
            catch (Exception) { error = "Cannot connect to destination host"; }
        }
    }
}
