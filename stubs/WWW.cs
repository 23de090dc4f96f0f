// Stand-in for the engine's downloader (UnityEngine.WWW): fetches its URL for real over HTTP with the
// framework's HttpClient (which honours the http_proxy setting), in the background.
using System;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWW
	{
		public string url;
		Task<byte[]> download;
		string failure;

		public WWW(string url)
		{
			this.url = url;
			download = fetch();
		}

		async Task<byte[]> fetch()
		{
			try {
				using (HttpClient client = new HttpClient()) {
					HttpResponseMessage response = await client.GetAsync(url);
					if (!response.IsSuccessStatusCode) failure = (int)response.StatusCode + " " + response.ReasonPhrase;
					return await response.Content.ReadAsByteArrayAsync();
				}
			} catch (Exception e) {
				failure = e.GetBaseException().Message;
				return new byte[0];
			}
		}

		public bool isDone { get { return download.IsCompleted; } }

		public string error { get { download.Wait(); return failure; } }

		public string text { get { return Encoding.UTF8.GetString(download.Result); } }

		/// <summary>A texture named after the URL's file, its size read from the PNG header (0 by 0 for other data).</summary>
		public Texture texture {
			get {
				byte[] data = download.Result;
				bool png = data.Length >= 24 && data[1] == 'P' && data[2] == 'N' && data[3] == 'G';
				return new Texture { name = new Uri(url).Segments[^1], width = png ? big_endian(data, 16) : 0, height = png ? big_endian(data, 20) : 0 };
			}
		}

		static int big_endian(byte[] data, int offset)
		{
			return data[offset] << 24 | data[offset + 1] << 16 | data[offset + 2] << 8 | data[offset + 3];
		}
	}
}
