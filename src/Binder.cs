/*
 * Binds Unity code to native functions compiled into the iOS player, with one public static
 * wrapper for each native entry point. Each private extern names its symbol through
 * DllImport("__Internal"), which resolves against code linked into the app binary itself rather
 * than a separate library. Every wrapper first checks that the running platform is the iPhone
 * player. Elsewhere it does nothing, or returns false where a bool is expected, so the same calls
 * can sit in shared game code. The class holds no state, and since every member is static, callers
 * never need an instance.
 */
using System.Runtime.InteropServices;
using UnityEngine;

public class Binder : MonoBehaviour
{
 
    /// <summary>
    /// Each EntryPoint string must match a C-linkage function of exactly that name in the native
    /// plugin, or the iOS build cannot resolve it. Renaming an entry point here therefore means
    /// renaming the native function too.
    /// </summary>
    [DllImport("__Internal", EntryPoint = "_ShareSlikeFB")]
    static extern void _ShareSlikeFB(string appSignature);
    [DllImport("__Internal", EntryPoint = "_ShareSlikeTW")]
    static extern void _ShareSlikeTW(string appSignature);
    [DllImport("__Internal", EntryPoint = "_ShareSlikeIN")]
    static extern void _ShareSlikeIN(string appSignature);
    [DllImport("__Internal", EntryPoint = "_ShareSlikeDefault")]
    static extern void _ShareSlikeDefault(string appSignature);
    [DllImport("__Internal", EntryPoint = "_OsveziGaleriju")]
    static extern bool _OsveziGaleriju(string appSignature);

    [DllImport("__Internal", EntryPoint = "_RazneFunkcije")]
    static extern void _RazneFunkcije(string appSignature);

    [DllImport("__Internal", EntryPoint = "_Flurry")]
    static extern void _Flurry(string appSignature);

    [DllImport("__Internal", EntryPoint = "_Toastuj")]
    static extern void _Toastuj(string appSignature);
    
    [DllImport("__Internal", EntryPoint = "_TrenutniJezikIgre")]
    static extern void _TrenutniJezikIgre(string appSignature);

    [DllImport("__Internal", EntryPoint = "_ProveriVideoReklame")]
    static extern void _ProveriVideoReklame(string appSignature);

    [DllImport("__Internal", EntryPoint = "_PustiVideoReklame")]
    static extern void _PustiVideoReklame(string appSignature);
    
    [DllImport("__Internal", EntryPoint = "_Reklame")]
    static extern void _Reklame(string appSignature);

    //GAME CENTER i LEADERBORDI
    [DllImport("__Internal", EntryPoint = "_PostScoreConnect")]
    static extern void _PostScoreConnect(string appSignature);

    [DllImport("__Internal", EntryPoint = "_PostScoreTower")]
    static extern void _PostScoreTower(string appSignature);

    [DllImport("__Internal", EntryPoint = "_PostScoreStarJump")]
    static extern void _PostScoreStarJump(string appSignature);

    [DllImport("__Internal", EntryPoint = "_OpenLeaderboard")]
    static extern void _OpenLeaderboard(string appSignature);

    [DllImport("__Internal", EntryPoint = "_PrikaziAchivement")]
    static extern void _PrikaziAchivement(string appSignature);

    [DllImport("__Internal", EntryPoint = "_OtkljucajAchivement")]
    static extern void _OtkljucajAchivement(string appSignature);

    /// <summary>
    /// Unlike the string-only entry points, this one passes a float first and the identifier string
    /// second, so the native parameter order must match exactly. Neither value is checked or
    /// clamped on this side of the call.
    /// </summary>
    [DllImport("__Internal", EntryPoint = "_PodesiAchivement")]
    static extern void _PodesiAchivement(float progress,string achId);

    //Snimanje na disk
    [DllImport("__Internal", EntryPoint = "_SnimiFajl")]
    static extern void _SnimiFajl(string appSignature);

    [DllImport("__Internal", EntryPoint = "_SnimiFajloveSaClauda")]
    static extern void _SnimiFajloveSaClauda(string appSignature);

    [DllImport("__Internal", EntryPoint = "_StanjeClauda")]
    static extern bool _StanjeClauda(string appSignature);

    /// <summary>
    /// These entry points return nothing, so whatever they produce cannot reach the caller through
    /// this class.
    /// </summary>
    [DllImport("__Internal", EntryPoint = "_ProveriCene")]
    static extern void _ProveriCene(string appSignature);

    [DllImport("__Internal", EntryPoint = "_RestorePurchase")]
    static extern void _RestorePurchase(string appSignature);

    /// <summary>
    /// The five numbered KupiPaket entry points and KupiSpecialOfferDiamonds share one signature
    /// and differ only in symbol name. Adding another pack means adding an extern, a wrapper and
    /// the matching native function.
    /// </summary>
    [DllImport("__Internal", EntryPoint = "_KupiPaket1Diamonds")]
    static extern void _KupiPaket1Diamonds(string appSignature);
    
    [DllImport("__Internal", EntryPoint = "_KupiPaket2Diamonds")]
    static extern void _KupiPaket2Diamonds(string appSignature);

    [DllImport("__Internal", EntryPoint = "_KupiPaket3Diamonds")]
    static extern void _KupiPaket3Diamonds(string appSignature);

    [DllImport("__Internal", EntryPoint = "_KupiPaket4Diamonds")]
    static extern void _KupiPaket4Diamonds(string appSignature);

    [DllImport("__Internal", EntryPoint = "_KupiPaket5Diamonds")]
    static extern void _KupiPaket5Diamonds(string appSignature);

    [DllImport("__Internal", EntryPoint = "_KupiSpecialOfferDiamonds")]
    static extern void _KupiSpecialOfferDiamonds(string appSignature);

    [DllImport("__Internal", EntryPoint = "_OtvoriEksternu")]
    static extern void _OtvoriEksternu(string appSignature);

    [DllImport("__Internal", EntryPoint = "_CheckIfExternalGameInstalled")]
    static extern bool _CheckIfExternalGameInstalled(string appSignature);

    /// <summary>
    /// Six ints cross unchanged: a position, a size, and two values named for the screen. No
    /// coordinate conversion happens in this class, so callers must already supply values in the
    /// units the native side expects.
    /// </summary>
    [DllImport("__Internal", EntryPoint = "_PozicijaBubble")]
    static extern void _PozicijaBubble(int pozX, int pozY, int width, int height, int scwidth, int scheight);

    /// <summary>
    /// The parameter is named arg here, while its wrapper names it appSignature. Only position and
    /// type matter for marshalling, not the name.
    /// </summary>
    [DllImport("__Internal", EntryPoint = "_SkloniNativeAd")]
    static extern void _SkloniNativeAd(string arg);

    [DllImport("__Internal", EntryPoint = "_PutanjeDoSlikeZaNativeAd")]
    static extern void _PutanjeDoSlikeZaNativeAd(string appSignature);

    [DllImport("__Internal", EntryPoint = "_PodesiBadgeNewStuff")]
    static extern void _PodesiBadgeNewStuff(string appSignature);

    [DllImport("__Internal", EntryPoint = "_ProveriStanjeKameraPermisija")]
    static extern void _ProveriStanjeKameraPermisija(string appSignature);

    [DllImport("__Internal", EntryPoint = "_UpaliSistemskiDijalogZaKameraPermisiju")]
    static extern void _UpaliSistemskiDijalogZaKameraPermisiju(string appSignature);

    /// <summary>
    /// This uses the same six-int layout as _PozicijaBubble.
    /// </summary>
    [DllImport("__Internal", EntryPoint = "_PozicijaNativeInterstitial")]
    static extern void _PozicijaNativeInterstitial(int pozX, int pozY, int width, int height, int scwidth, int scheight);

    [DllImport("__Internal", EntryPoint = "_SkloniNativeAdInterstitial")]
    static extern void _SkloniNativeAdInterstitial(string arg);

    [DllImport("__Internal", EntryPoint = "_PutanjaInterstitial1Logo")]
    static extern void _PutanjaInterstitial1Logo(string appSignature);

    [DllImport("__Internal", EntryPoint = "_PutanjaInterstitial1BigImage")]
    static extern void _PutanjaInterstitial1BigImage(string appSignature);

    [DllImport("__Internal", EntryPoint = "_AskForCode")]
    static extern void _AskForCode(string arg);

    [DllImport("__Internal", EntryPoint = "_ShareCode")]
    static extern void _ShareCode(string arg);

    /// <summary>
    /// Application.platform is read on every call rather than cached. In the editor and on Android
    /// the guard is false, so the native symbol is never invoked there and does not have to exist
    /// in those builds.
    /// </summary>
    public static void PodesiBadgeNewStuff(string appSignature)
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            _PodesiBadgeNewStuff(appSignature);
        }
    }
    public static void TrenutniJezikIgre(string appSignature)
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            _TrenutniJezikIgre(appSignature);
        }
    }

    /// <summary>
    /// Off iOS this reports false, so callers cannot tell "not installed" apart from "not running
    /// on iOS".
    /// </summary>
    public static bool CheckIfExternalGameInstalled(string appSignature)
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            return _CheckIfExternalGameInstalled(appSignature);
        }
        else
            return false;
    }

    public static void OtvoriEksternu(string appSignature)
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            _OtvoriEksternu(appSignature);
        }
    }

    /// <summary>
    /// The string is forwarded as given; any meaning it carries is decided entirely on the native
    /// side.
    /// </summary>
    public static void RazneFunkcije(string appSignature)
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            _RazneFunkcije(appSignature);
        }
    }

    public static void Flurry(string appSignature)
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            _Flurry (appSignature);
        }
    }

    public static void Toastuj(string appSignature)
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            _Toastuj(appSignature);
        }
    }

    /// <summary>
    /// The native call returns a bool, but this wrapper is void and drops it, so callers never get
    /// a result from OsveziGaleriju.
    /// </summary>
    public static void OsveziGaleriju(string appSignature)
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            _OsveziGaleriju(appSignature);
        }
    }

    public static void ProveriCene(string appSignature)
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            _ProveriCene(appSignature);
        }
    }

    /// <summary>
    /// Each purchase wrapper forwards only on iOS. Elsewhere the call is silently ignored and
    /// nothing signals that to the caller.
    /// </summary>
    public static void KupiPaket1Diamonds(string appSignature)
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            _KupiPaket1Diamonds(appSignature);
        }
    }

    public static void KupiPaket2Diamonds(string appSignature)
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            _KupiPaket2Diamonds(appSignature);
        }
    }

    public static void KupiPaket3Diamonds(string appSignature)
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            _KupiPaket3Diamonds(appSignature);
        }
    }

    public static void KupiPaket4Diamonds(string appSignature)
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            _KupiPaket4Diamonds(appSignature);
        }
    }

    public static void KupiPaket5Diamonds(string appSignature)
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            _KupiPaket5Diamonds(appSignature);
        }
    }

    public static void KupiSpecialOfferDiamonds(string appSignature)
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            _KupiSpecialOfferDiamonds(appSignature);
        }
    }

    public static void RestorePurchase(string appSignature)
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            _RestorePurchase(appSignature);
        }
    }

    /// <summary>
    /// This returns the native bool on iOS and false everywhere else, so code that gates on it
    /// always takes the false branch in the editor.
    /// </summary>
    public static bool StanjeClauda(string appSignature)
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            return _StanjeClauda(appSignature);
        }
        else
            return false;
    }

    /// <summary>
    /// The two disk-saving wrappers forward their string unchanged. Any order between SnimiFajl and
    /// SnimiFajloveSaClauda is left to callers and is not enforced here.
    /// </summary>
    public static void SnimiFajl(string appSignature)
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            _SnimiFajl(appSignature);
        }
    }

    public static void SnimiFajloveSaClauda(string appSignature)
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            _SnimiFajloveSaClauda(appSignature);
        }
    }

    /// <summary>
    /// The four ShareSlike wrappers take the same string and differ only in which native symbol
    /// they call.
    /// </summary>
    public static void ShareSlikeFB (string appSignature){
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			 _ShareSlikeFB(appSignature);
		}
	}
    public static void ShareSlikeTW(string appSignature)
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            _ShareSlikeTW(appSignature);
        }
    }

    public static void ShareSlikeIN(string appSignature)
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            _ShareSlikeIN(appSignature);
        }
    }
    public static void ShareSlikeDefault(string appSignature)
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            _ShareSlikeDefault(appSignature);
        }
    }

    /// <summary>
    /// The camera-permission wrappers are void, so neither the checked state nor the result of the
    /// system dialog comes back through these methods.
    /// </summary>
    public static void ProveriStanjeKameraPermisija(string appSignature)
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            _ProveriStanjeKameraPermisija(appSignature);
        }
    }
    public static void UpaliSistemskiDijalogZaKameraPermisiju(string appSignature)
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            _UpaliSistemskiDijalogZaKameraPermisiju(appSignature);
        }
    }

    /// <summary>
    /// ProveriVideoReklame and PustiVideoReklame share no state here, and nothing in this class
    /// makes the second wait for the first.
    /// </summary>
    public static void ProveriVideoReklame(string appSignature)
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            _ProveriVideoReklame(appSignature);
        }
    }

    public static void PustiVideoReklame(string appSignature)
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            _PustiVideoReklame(appSignature);
        }
    }

    public static void Reklame(string appSignature)
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            _Reklame(appSignature);
        }
    }

    public static void PutanjeDoSlikeZaNativeAd(string appSignature)
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            _PutanjeDoSlikeZaNativeAd(appSignature);
        }
    }

    /// <summary>
    /// The three PostScore wrappers have only a string parameter, so whatever the native side
    /// receives for a score has to travel inside that string.
    /// </summary>
    public static void PostScoreConnect(string appSignature)
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            _PostScoreConnect(appSignature);
        }
    }

    public static void PostScoreTower(string appSignature)
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            _PostScoreTower(appSignature);
        }
    }

    public static void PostScoreStarJump(string appSignature)
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            _PostScoreStarJump(appSignature);
        }
    }

    public static void OpenLeaderboard(string appSignature)
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            _OpenLeaderboard(appSignature);
        }
    }

    public static void PrikaziAchivement(string appSignature)
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            _PrikaziAchivement(appSignature);
        }
    }

    public static void OtkljucajAchivement(string appSignature)
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            _OtkljucajAchivement(appSignature);
        }
    }
    /// <summary>
    /// progress is forwarded without a range check, in the same (progress, achId) order that the
    /// extern declares.
    /// </summary>
    public static void PodesiAchivement(float progress, string achId)
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            _PodesiAchivement(progress, achId);
        }
    }

    /// <summary>
    /// All six values are forwarded in declaration order with no validation, so zero or negative
    /// sizes reach the native side unchanged.
    /// </summary>
    public static void PozicijaBubble(int pozX, int pozY, int width, int height, int scwidth, int scheight)
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            _PozicijaBubble(pozX, pozY, width, height, scwidth, scheight);
        }
    }

    /// <summary>
    /// The string is passed to the extern whose parameter is named arg.
    /// </summary>
    public static void SkloniNativeAd(string appSignature)
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            _SkloniNativeAd(appSignature);
        }
    }

    /// <summary>
    /// Like PozicijaBubble, this forwards the six ints unchanged and only on iOS.
    /// </summary>
    public static void PozicijaNativeInterstitial(int pozX, int pozY, int width, int height, int scwidth, int scheight)
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            _PozicijaNativeInterstitial(pozX, pozY, width, height, scwidth, scheight);
        }
    }

    public static void SkloniNativeAdInterstitial(string appSignature)
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            _SkloniNativeAdInterstitial(appSignature);
        }
    }

    /// <summary>
    /// PutanjaInterstitial1Logo and PutanjaInterstitial1BigImage each hand one string to their own
    /// native symbol, with nothing linking the two calls on this side.
    /// </summary>
    public static void PutanjaInterstitial1Logo(string appSignature)
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            _PutanjaInterstitial1Logo(appSignature);
        }
    }

    public static void PutanjaInterstitial1BigImage(string appSignature)
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            _PutanjaInterstitial1BigImage(appSignature);
        }
    }

    /// <summary>
    /// AskForCode and ShareCode each forward a single string and, like every wrapper here, are
    /// no-ops off iOS.
    /// </summary>
    public static void AskForCode(string appSignature)
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            _AskForCode(appSignature);
        }
    }

    public static void ShareCode(string appSignature)
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            _ShareCode(appSignature);
        }
    }
}
