// Stand-in for the Unity engine (not Unity itself): WWW and WWWForm, real HTTP through HttpClient. The hosts
// that the scripts name are mapped by the host's setting (Preusmerenja) to a server on this machine; a host
// with no mapping fails as it does on an offline device.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;

namespace UnityEngine
{
	public class WWWForm
	{
		readonly List<KeyValuePair<string, string>> polja = new List<KeyValuePair<string, string>>();
		public Dictionary<string, string> headers { get { return new Dictionary<string, string> { { "Content-Type", "application/x-www-form-urlencoded" } }; } }
		public void AddField(string ime, string vrednost) { polja.Add(new KeyValuePair<string, string>(ime, vrednost)); }
		public void AddField(string ime, int vrednost) { AddField(ime, vrednost.ToString()); }
		public byte[] data
		{
			get
			{
				StringBuilder sb = new StringBuilder();
				foreach (KeyValuePair<string, string> p in polja)
					sb.Append(sb.Length > 0 ? "&" : "").Append(Uri.EscapeDataString(p.Key)).Append('=').Append(Uri.EscapeDataString(p.Value ?? ""));
				return Encoding.UTF8.GetBytes(sb.ToString());
			}
		}
	}

	public class WWW : IDisposable
	{
		/// <summary>Host setting: a host named by the scripts → the base address of a server on this machine.</summary>
		public static readonly Dictionary<string, string> Preusmerenja = new Dictionary<string, string>();
		static readonly HttpClient klijent = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };

		public string url { get; private set; }
		public string error { get; private set; }
		public byte[] bytes { get; private set; } = new byte[0];
		public bool isDone { get; private set; }
		public float progress { get { return isDone ? 1f : 0f; } }
		public string text { get { return Encoding.UTF8.GetString(bytes); } }
		public string data { get { return text; } }
		public Dictionary<string, string> responseHeaders { get; private set; } = new Dictionary<string, string>();

		public WWW(string url) : this(url, null, null) { }
		public WWW(string url, WWWForm form) : this(url, form.data, form.headers) { }
		public WWW(string url, byte[] postData) : this(url, postData, null) { }
		/// <summary>
		/// Unlike Unity, where WWW starts the request and returns at once, this constructor sends
		/// it and blocks until the response or an error arrives, so isDone is already true and
		/// progress is 1 by the time it returns.
		/// </summary>
		public WWW(string url, byte[] postData, Dictionary<string, string> headers)
		{
			this.url = url;
			try
			{
				Uri u = new Uri(url);
				if (!Preusmerenja.TryGetValue(u.Host, out string baza)) throw new HttpRequestException("Could not resolve host: " + u.Host);
				Uri cilj = new Uri(baza.TrimEnd('/') + u.PathAndQuery);
				if (!cilj.IsLoopback) throw new HttpRequestException("Not a server on this machine: " + cilj.Host);
				HttpRequestMessage zahtev = new HttpRequestMessage(postData == null ? HttpMethod.Get : HttpMethod.Post, cilj);
				if (postData != null)
				{
					zahtev.Content = new ByteArrayContent(postData);
					zahtev.Content.Headers.TryAddWithoutValidation("Content-Type", "application/x-www-form-urlencoded");
				}
				if (headers != null)
					foreach (KeyValuePair<string, string> h in headers)
						if (!zahtev.Headers.TryAddWithoutValidation(h.Key, h.Value) && zahtev.Content != null)
						{
							zahtev.Content.Headers.Remove(h.Key);
							zahtev.Content.Headers.TryAddWithoutValidation(h.Key, h.Value);
						}
				HttpResponseMessage odgovor = klijent.Send(zahtev);
				bytes = odgovor.Content.ReadAsByteArrayAsync().Result;
				foreach (var h in odgovor.Headers) responseHeaders[h.Key] = string.Join(",", h.Value);
				if (!odgovor.IsSuccessStatusCode) error = (int)odgovor.StatusCode + " " + odgovor.ReasonPhrase;
			}
			catch (Exception e)
			{
				error = e.InnerException != null ? e.InnerException.Message : e.Message;
			}
			isDone = true;
		}

		public Texture2D texture { get { Texture2D t = new Texture2D(2, 2); t.LoadImage(bytes); return t; } }
		public void LoadImageIntoTexture(Texture2D t) { t.LoadImage(bytes); }
		public void Dispose() { }
	}
}
