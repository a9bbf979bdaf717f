// Stand-in server, the newsletter's part (not that service): EmailSubscription posts its form (name, email,
// Igrica, list) to /subscribe; the form is recorded, printed and answered as subscribed.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

public sealed partial class StandinServer
{
	/// <summary>The subscription forms received, in order.</summary>
	public readonly List<Dictionary<string, string>> Prijave = new List<Dictionary<string, string>>();

	partial void DodajNewsletter()
	{
		rute["/subscribe"] = z =>
		{
			if (z.HttpMethod != "POST") return (405, "text/plain", Encoding.UTF8.GetBytes("POST a form"));
			Dictionary<string, string> forma = new Dictionary<string, string>();
			foreach (string par in new StreamReader(z.InputStream).ReadToEnd().Split('&', StringSplitOptions.RemoveEmptyEntries))
			{
				string[] kv = par.Replace('+', ' ').Split('=', 2);
				forma[Uri.UnescapeDataString(kv[0])] = kv.Length > 1 ? Uri.UnescapeDataString(kv[1]) : "";
			}
			lock (Prijave) Prijave.Add(forma);
			Console.WriteLine("[server] newsletter form: " + string.Join(", ", forma.Select(p => p.Key + "=" + p.Value)));
			return (200, "application/json", Encoding.UTF8.GetBytes("{\"subscribed\":true}"));
		};
	}
}
