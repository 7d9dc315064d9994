// Stand-in for Unity's engine (UnityEngine): a download from a URL, and asset bundle loading.
using System;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine {

	/// <summary>
	/// A real request on a background task: file:// addresses read the file, http(s):// addresses on
	/// this machine (localhost, 127.0.0.1) are fetched; any other host fails with an error, as the
	/// stand-in has no internet. isDone turns true when it ends; a coroutine can yield it.
	/// </summary>
	public sealed class WWW : IDisposable {

		private static readonly HttpClient client = new HttpClient();

		private readonly string address;
		private readonly CancellationTokenSource cancel = new CancellationTokenSource();
		private volatile bool done;
		private byte[] data;
		private string failure;
		private AssetBundle bundle;

		public WWW(string url) : this(url, false) {
		}

		private WWW(string url, bool wantBundle) {
			address = url;
			AssetBundle registered = wantBundle ? AssetBundle.Registered(url) : null;
			if (registered != null) {
				bundle = registered;
				done = true;
				return;
			}
			Task.Run(() => Fetch(wantBundle));
		}

		/// <summary>
		/// An asset bundle: the one registered for url with AssetBundle.Register (at once, as from the
		/// cache); else the download runs and, being no bundle, ends with an error.
		/// </summary>
		public static WWW LoadFromCacheOrDownload(string url, int version) {
			return new WWW(url, true);
		}

		private void Fetch(bool wantBundle) {
			try {
				Uri uri = new Uri(address);
				if (uri.IsFile) {
					if (File.Exists(uri.LocalPath))
						data = File.ReadAllBytes(uri.LocalPath);
					else
						failure = "Couldn't open file " + uri.LocalPath;
				} else if ((uri.Scheme == "http" || uri.Scheme == "https") && uri.IsLoopback) {
					using (HttpResponseMessage response = client.GetAsync(uri, cancel.Token).Result) {
						if (response.IsSuccessStatusCode)
							data = response.Content.ReadAsByteArrayAsync().Result;
						else
							failure = (int)response.StatusCode + " " + response.ReasonPhrase;
					}
				} else {
					failure = "Cannot resolve destination host";
				}
				if (failure == null && wantBundle)
					failure = "The AssetBundle '" + address + "' can't be loaded because it is not a valid AssetBundle.";
			} catch (Exception e) {
				Exception inner = e is AggregateException && e.InnerException != null ? e.InnerException : e;
				failure = inner.Message;
			}
			done = true;
		}

		public string url {
			get { return address; }
		}

		public bool isDone {
			get { return done; }
		}

		/// <summary>
		/// 0 until done, then 1.
		/// </summary>
		public float progress {
			get { return done ? 1f : 0f; }
		}

		/// <summary>
		/// null while running and after a success.
		/// </summary>
		public string error {
			get { return done ? failure : null; }
		}

		/// <summary>
		/// The body as UTF-8 (no byte-order mark); empty until done.
		/// </summary>
		public string text {
			get {
				byte[] body = bytes;
				int start = body.Length >= 3 && body[0] == 0xEF && body[1] == 0xBB && body[2] == 0xBF ? 3 : 0;
				return Encoding.UTF8.GetString(body, start, body.Length - start);
			}
		}

		public byte[] bytes {
			get { return done && data != null ? data : new byte[0]; }
		}

		/// <summary>
		/// A blank placeholder for a downloaded image; null until done or after an error.
		/// </summary>
		public Texture2D texture {
			get { return done && data != null ? new Texture2D(4, 4) : null; }
		}

		public AssetBundle assetBundle {
			get { return done ? bundle : null; }
		}

		/// <summary>
		/// Abandons a running request.
		/// </summary>
		public void Dispose() {
			cancel.Cancel();
		}
	}
}
