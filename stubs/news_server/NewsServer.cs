// Stand-in for the game's news server: serves the files of a folder (www/ beside it by default) for any
// host name, on the port that it is given, each answer after a delay as from a distant server. The
// game reaches it through the proxy setting: http_proxy=http://127.0.0.1:PORT.
using System;
using System.IO;
using System.Net;
using System.Threading;
using System.Threading.Tasks;

public class NewsServer
{
	HttpListener listener = new HttpListener();
	string folder;
	int delay_ms;

	public NewsServer(int port, string folder, int delay_ms)
	{
		this.folder = Path.GetFullPath(folder) + Path.DirectorySeparatorChar;
		this.delay_ms = delay_ms;
		listener.Prefixes.Add("http://+:" + port + "/");
		listener.Start();
		Task.Run(serve);
	}

	async Task serve()
	{
		while (listener.IsListening) {
			HttpListenerContext context;
			try {
				context = await listener.GetContextAsync();
			} catch (Exception) {
				return;
			}
			_ = answer(context);
		}
	}

	async Task answer(HttpListenerContext context)
	{
		await Task.Delay(delay_ms);
		string path = Path.GetFullPath(Path.Combine(folder, Uri.UnescapeDataString(context.Request.Url.AbsolutePath).TrimStart('/')));
		if (path.StartsWith(folder) && File.Exists(path)) {
			byte[] data = File.ReadAllBytes(path);
			context.Response.ContentLength64 = data.Length;
			context.Response.OutputStream.Write(data, 0, data.Length);
		} else {
			context.Response.StatusCode = 404;
		}
		Console.WriteLine(context.Response.StatusCode + " " + context.Request.Url);
		context.Response.Close();
	}

	public virtual void stop()
	{
		listener.Close();
	}

	/// <summary>Arguments: the port, then the delay of each answer in milliseconds (300 when not given).</summary>
	public static void Main(string[] args)
	{
		new NewsServer(int.Parse(args[0]), Path.Combine(AppContext.BaseDirectory, "www"), args.Length > 1 ? int.Parse(args[1]) : 300);
		Console.WriteLine("news server stand-in on port " + args[0]);
		Thread.Sleep(Timeout.Infinite);
	}
}
