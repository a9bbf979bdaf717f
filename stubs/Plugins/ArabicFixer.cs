// Stands in for the outside "ArabicSupport" plug-in (ArabicSupport.ArabicFixer): shapes Arabic letters into
// their presentation forms and puts the line in right-to-left visual order for a text renderer that only
// draws left to right. Own code, written from the callers in src/.
using System.Collections.Generic;
using System.Text;

namespace ArabicSupport
{
	/// <summary>
	/// Arabic contextual shaping (Unicode Arabic Presentation Forms-B) and right-to-left visual order.
	/// </summary>
	public class ArabicFixer
	{
		// Number of presentation forms of each letter from U+0621 to U+064A, in order (0: not a letter):
		// 1 hamza (isolated only), 2 joins only the letter before it (isolated, final),
		// 4 joins both sides (isolated, final, initial, medial). Tatweel (U+0640) joins both sides, unchanged.
		const string Oblici = "122224242444442222444444440000004444444224";
		static readonly int[] prviOblik = new int[Oblici.Length];

		static ArabicFixer()
		{
			int oblik = 0xFE80;
			for (int i = 0; i < Oblici.Length; i++)
			{
				prviOblik[i] = oblik;
				oblik += Oblici[i] - '0';
			}
		}

		/// <summary>Shapes the text, keeps the tashkeel and Western digits.</summary>
		public static string Fix(string str)
		{
			return Fix(str, true, false);
		}

		/// <summary>
		/// Shapes and reorders each line of str; text with no Arabic letter comes back unchanged.
		/// showTashkeel false drops the harakat, useHinduNumbers turns 0-9 into Arabic-Indic digits.
		/// </summary>
		public static string Fix(string str, bool showTashkeel, bool useHinduNumbers)
		{
			if (str == null) return null;
			bool imaArapskih = false;
			foreach (char c in str) if (BrojOblika(c) > 0) { imaArapskih = true; break; }
			if (!imaArapskih) return str;

			StringBuilder cist = new StringBuilder();
			foreach (char c in str)
			{
				if (Tashkeel(c) && !showTashkeel) continue;
				cist.Append(useHinduNumbers && c >= '0' && c <= '9' ? (char)(c - '0' + 0x0660) : c);
			}
			string[] redovi = cist.ToString().Split('\n');
			for (int i = 0; i < redovi.Length; i++) redovi[i] = Obrni(Oblikuj(redovi[i]));
			return string.Join("\n", redovi);
		}

		static bool Tashkeel(char c)
		{
			return (c >= 0x064B && c <= 0x0652) || c == 0x0670;
		}

		/// <summary>Number of forms of an Arabic letter (tatweel counts as 4), 0 for anything else.</summary>
		static int BrojOblika(char c)
		{
			if (c == 0x0640) return 4;
			return c >= 0x0621 && c <= 0x064A ? Oblici[c - 0x0621] - '0' : 0;
		}

		static bool Alef(char c)
		{
			return c == 0x0622 || c == 0x0623 || c == 0x0625 || c == 0x0627;
		}

		/// <summary>Replaces each letter with its isolated, final, initial or medial form and joins lam-alef.</summary>
		static string Oblikuj(string s)
		{
			StringBuilder sb = new StringBuilder();
			int prethodni = -1;
			for (int i = 0; i < s.Length; i++)
			{
				char c = s[i];
				int broj = BrojOblika(c);
				if (broj == 0)
				{
					sb.Append(c);
					if (!Tashkeel(c)) prethodni = -1;
					continue;
				}
				int sledeci = i + 1;
				while (sledeci < s.Length && Tashkeel(s[sledeci])) sledeci++;
				char posle = sledeci < s.Length ? s[sledeci] : '\0';
				bool spajaPrethodni = prethodni >= 0 && BrojOblika(s[prethodni]) == 4 && broj > 1;
				if (c == 0x0644 && Alef(posle))
				{
					// Lam-alef: one ligature, isolated or final; marks between the two follow it.
					int lig = posle == 0x0622 ? 0xFEF5 : posle == 0x0623 ? 0xFEF7 : posle == 0x0625 ? 0xFEF9 : 0xFEFB;
					sb.Append((char)(lig + (spajaPrethodni ? 1 : 0)));
					sb.Append(s, i + 1, sledeci - i - 1);
					i = sledeci;
					prethodni = sledeci;
					continue;
				}
				bool spajaSledeci = broj == 4 && BrojOblika(posle) > 1;
				int oblik = spajaPrethodni ? (spajaSledeci ? 3 : 1) : (spajaSledeci ? 2 : 0);
				sb.Append(c == 0x0640 ? c : (char)(prviOblik[c - 0x0621] + oblik));
				prethodni = i;
			}
			return sb.ToString();
		}

		/// <summary>
		/// Right-to-left visual order of one line: the line is reversed, each mark stays after its letter,
		/// runs of Latin letters and digits (with the spaces and signs between them) keep their left-to-right
		/// order, and brackets outside those runs are mirrored.
		/// </summary>
		static string Obrni(string s)
		{
			// Each cluster is a character with the marks that follow it; smer 1 = left to right, -1 = Arabic, 0 = neutral.
			List<string> grupe = new List<string>();
			List<int> smer = new List<int>();
			for (int i = 0; i < s.Length; i++)
			{
				int kraj = i + 1;
				while (kraj < s.Length && Tashkeel(s[kraj])) kraj++;
				char c = s[i];
				grupe.Add(s.Substring(i, kraj - i));
				smer.Add(char.IsDigit(c) ? 1 : (c >= 0x0600 && c <= 0x06FF) || c >= 0xFB50 && c <= 0xFEFF ? -1 : char.IsLetter(c) ? 1 : 0);
				i = kraj - 1;
			}
			// A neutral between two left-to-right characters belongs to their run.
			for (int i = 0; i < smer.Count; i++)
			{
				if (smer[i] != 0) continue;
				int a = i - 1, b = i + 1;
				while (a >= 0 && smer[a] == 0) a--;
				while (b < smer.Count && smer[b] == 0) b++;
				if (a >= 0 && b < smer.Count && smer[a] == 1 && smer[b] == 1) smer[i] = 2;
			}
			StringBuilder sb = new StringBuilder();
			for (int i = grupe.Count - 1; i >= 0; i--)
			{
				if (smer[i] >= 1)
				{
					int pocetak = i;
					while (pocetak > 0 && smer[pocetak - 1] >= 1) pocetak--;
					for (int j = pocetak; j <= i; j++) sb.Append(grupe[j]);
					i = pocetak;
				}
				else
				{
					string g = grupe[i];
					int ogledalo = "()[]{}<>".IndexOf(g[0]);
					sb.Append(ogledalo < 0 ? g : ")(][}{><"[ogledalo] + g.Substring(1));
				}
			}
			return sb.ToString();
		}
	}
}
