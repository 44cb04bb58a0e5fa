using UnityEngine;

/// <summary>
/// Emojis put before and after each reminder text; both tables are indexed by the notification's
/// index in the Notifikacije XML (0 and 23 are unused).
/// </summary>
public class Emojis : MonoBehaviour
{
	const string pas = "\U0001F436", srce = "\u2764\uFE0F", sat = "\u23F0", kalendar = "\U0001F4C5",
		hrana = "\U0001F356", san = "\U0001F634", sunce = "\u2600\uFE0F", poklon = "\U0001F381",
		majica = "\U0001F455", wc = "\U0001F6BD", kada = "\U0001F6C1", igra = "\U0001F3AE",
		tocak = "\U0001F3A1", sapa = "\U0001F43E";

	static readonly string[] pre = new string[]
	{
		"", pas, sat, sat, kalendar, kalendar, hrana, hrana, san, san,
		sunce, sunce, poklon, poklon, majica, wc, wc, kada, kada, igra,
		igra, tocak, tocak, "", pas, pas, poklon, srce, majica, pas,
		poklon
	};

	static readonly string[] posle = new string[]
	{
		"", srce, sapa, sapa, srce, srce, sapa, sapa, sapa, sapa,
		sapa, sapa, sapa, sapa, sapa, sapa, sapa, sapa, sapa, sapa,
		sapa, sapa, sapa, "", srce, srce, sapa, srce, sapa, sapa,
		sapa
	};

	public string VratiEmotikonePreNotifikacije(int notifId)
	{
		return pre[notifId] + " ";
	}

	public string VratiEmotikonePosleNotifikacije(int notifId)
	{
		return " " + posle[notifId];
	}
}
