// Replaces the ArabicSupport package's ArabicFixer: joins Arabic letters (U+0621..U+064A) into their
// contextual presentation forms (U+FE70..U+FEFC, lam-alef ligatures included) and orders each line for
// a left-to-right renderer. Lines without Arabic letters pass unchanged.
using System.Collections.Generic;
using System.Text;

namespace ArabicSupport
{
	public class ArabicFixer
	{
		// Isolated form of U+0621..U+064A (0: no form). Final is +1, initial +2, medial +3.
		static readonly int[] isolated = {
			0xFE80, 0xFE81, 0xFE83, 0xFE85, 0xFE87, 0xFE89, 0xFE8D, 0xFE8F, 0xFE93, 0xFE95, // 0621-062A
			0xFE99, 0xFE9D, 0xFEA1, 0xFEA5, 0xFEA9, 0xFEAB, 0xFEAD, 0xFEAF, 0xFEB1, 0xFEB5, // 062B-0634
			0xFEB9, 0xFEBD, 0xFEC1, 0xFEC5, 0xFEC9, 0xFECD, 0, 0, 0, 0, 0,                  // 0635-063F
			0, 0xFED1, 0xFED5, 0xFED9, 0xFEDD, 0xFEE1, 0xFEE5, 0xFEE9, 0xFEED, 0xFEEF, 0xFEF1 // 0640-064A
		};
		// Letters that do not join the letter after them (hamza joins neither side).
		const string rightOnly = "\u0621\u0622\u0623\u0624\u0625\u0627\u0629\u062F\u0630\u0631\u0632\u0648\u0649";
		// Alefs that make a ligature after lam, in the order of U+FEF5, U+FEF7, U+FEF9, U+FEFB.
		const string alefs = "\u0622\u0623\u0625\u0627";
		const string mirrored = "()[]{}<>";

		public static string Fix(string str)
		{
			string[] lines = str.Split('\n');
			for (int i = 0; i < lines.Length; i++)
			{
				if (HasArabic(lines[i]))
				{
					lines[i] = Order(Shape(lines[i]));
				}
			}
			return string.Join("\n", lines);
		}

		static bool HasArabic(string s)
		{
			foreach (char c in s)
			{
				if (c >= '\u0621' && c <= '\u064A')
				{
					return true;
				}
			}
			return false;
		}

		// Tatweel joins both sides and keeps its shape.
		static bool Letter(char c)
		{
			return c >= '\u0621' && c <= '\u064A' && (c == '\u0640' || isolated[c - 0x621] != 0);
		}

		static bool JoinsBefore(char c)
		{
			return Letter(c) && c != '\u0621';
		}

		static bool JoinsAfter(char c)
		{
			return Letter(c) && rightOnly.IndexOf(c) < 0;
		}

		static bool Mark(char c)
		{
			return (c >= '\u064B' && c <= '\u065F') || c == '\u0670';
		}

		// The nearest character in direction step, skipping marks.
		static char Neighbour(string s, int i, int step)
		{
			for (i += step; i >= 0 && i < s.Length; i += step)
			{
				if (!Mark(s[i]))
				{
					return s[i];
				}
			}
			return '\0';
		}

		static string Shape(string s)
		{
			StringBuilder sb = new StringBuilder();
			for (int i = 0; i < s.Length; i++)
			{
				char c = s[i];
				if (!Letter(c) || c == '\u0640')
				{
					sb.Append(c);
					continue;
				}
				bool before = JoinsBefore(c) && JoinsAfter(Neighbour(s, i, -1));
				int alef = c == '\u0644' && i + 1 < s.Length ? alefs.IndexOf(s[i + 1]) : -1;
				if (alef >= 0)
				{
					sb.Append((char)(0xFEF5 + 2 * alef + (before ? 1 : 0)));
					i++;
					continue;
				}
				bool after = JoinsAfter(c) && JoinsBefore(Neighbour(s, i, 1));
				int form = before ? (after ? 3 : 1) : (after ? 2 : 0);
				sb.Append((char)(isolated[c - 0x621] + form));
			}
			return sb.ToString();
		}

		static bool Rtl(char c)
		{
			return (c >= '\u0590' && c <= '\u08FF') || (c >= '\uFB1D' && c <= '\uFEFC');
		}

		static bool Ltr(char c)
		{
			return char.IsDigit(c) || (char.IsLetter(c) && !Rtl(c));
		}

		// Reverses the line for a right-to-left paragraph; runs of Latin letters and digits (with the
		// spaces and signs between them) keep their own order, and a mark stays after its letter.
		static string Order(string s)
		{
			List<string> parts = new List<string>();
			for (int i = 0; i < s.Length; i++)
			{
				if (Ltr(s[i]))
				{
					int end = i;
					for (int j = i; j < s.Length && !Rtl(s[j]); j++)
					{
						if (Ltr(s[j]))
						{
							end = j;
						}
					}
					parts.Add(s.Substring(i, end - i + 1));
					i = end;
				}
				else if (Mark(s[i]) && parts.Count > 0)
				{
					parts[parts.Count - 1] += s[i];
				}
				else
				{
					int m = mirrored.IndexOf(s[i]);
					parts.Add((m < 0 ? s[i] : mirrored[m ^ 1]).ToString());
				}
			}
			parts.Reverse();
			return string.Concat(parts);
		}
	}
}
