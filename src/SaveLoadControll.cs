/*
 * Turns a fixed set of PlayerPrefs keys into a byte payload and writes such a payload back.
 * Kljucevi lists every key with its type; GetPlayerData writes each key that is set as a record of
 * type char, key name and value, and SetPlayerData deletes every listed key, then sets each record
 * it reads. Both methods build their key list from Kljucevi, so a key is saved or cleared only if
 * it is listed there. Awake keeps the first instance in control across scene loads.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// The cloud-save payload of GooglePlayScript: the PlayerPrefs keys the game keeps, to bytes and
/// back. The first instance survives scene loads, like MissionsMainController.
/// </summary>
public class SaveLoadControll : MonoBehaviour {

    /// <summary>
    /// The surviving instance, set in Awake; later copies destroy themselves before they can
    /// replace it.
    /// </summary>
    public static SaveLoadControll control;

    // Keys by PlayerPrefs type; the PlayerPrefsX arrays are stored as strings.
    const string intKljucevi = "BlokirajReklame ConnectHighScore CurrentCoinsCatchCandy CurrentCoinsClash CurrentScoreCatch CurrentScoreWatchOut EnergijaKuhinja EnergijaSobaIgra FLAG HighScoreCatch HighScoreClash IsHeSleeping KupioIgru MuzikaOn Nivo NotificationOn OpenLevel PoceoLevelUp PoeniNivoa R ScoreMajmuni Sesija StackJumpHighScore StarJumpCurrentScore TowerHighScore TrenutnaSesija WatchVideoDialogButton brojDijamanata brojKoina brojNereseno brojNeresenoEasy brojNeresenoExpert brojNeresenoHard brojNeresenoMedium brojNeresenoMulti brojPobedaO brojPobedaOEasy brojPobedaOExpert brojPobedaOHard brojPobedaOMedium brojPobedaOMulti brojPobedaX brojPobedaXEasy brojPobedaXExpert brojPobedaXHard brojPobedaXMedium brojPobedaXMulti currentNumberOfCollectedCoins currentNumberOfCollectedDiamonds currentUnlockedFood dayEntered number rejtovao scoreDrawLines scoreTapTheColor sesijaNova trenutnaVrednostCistoce";
    /// <summary>
    /// Kljucevi splits these lists on single spaces, so no key name listed here can contain a
    /// space.
    /// </summary>
    const string floatKljucevi = "EffectsVolume EnergijaSpavacaSoba EnergijaZaWC MusicVolume ukupnoVremeUApplikaciji";
    const string stringKljucevi = "CurrentFood DailyRewardTut FirstRound GameRated ImaInstagram KupioSpecialOfferDijamanti LevelUpAfeterTutorial LogovanSaGoogle LogujSePrviPut NativeOnContinue OldTimeDailyMission OstavljenDaSpava PokupioNagradaZa7dana PokupioNagradaZa7danaTemp PoslatoNaFirebase PrikazaoVolumeDijalog PrvoPaljenjeIgre SetTimeFirstTime SetTimeFirstTime2 ShowedDailyRewardForFirstSession StaroVremeDnevniZadatak StaroVremeIzlaz TurnOnAfterFirstDailyBonusDialog Vreme7DanaUnapred VremeNotifikacije VremeUlazaNotifikacije WatchVideoDialogDressUp WatchVideoDialogFoodShop WelcomeBackDialog WelcomeBackDialog2 ZabranaNotifikacije ballons fridge imeAvatara introScena jezik rukaManikir rukaNokti strelicaDressUpPrviPut tutWatch tutoralTowers tutorialScena tutorijalDrawLines vratioSeUIgruPosleSedamDana foodAmountDrinks foodAmountFastFood foodAmountFruits foodAmountMeals foodAmountSweets foodAmountsVeggies";

    // Dress-up categories (characterActive 0..8), elements per category, daily reward days and
    // follow/share offers, as upper bounds for the keys built from an index.
    const int brojKategorija = 9;
    /// <summary>
    /// With 9 categories and 100 elements, Kljucevi lists 9 × (3 + 100) = 927 dress-up keys whether
    /// or not they are set; an unset one costs only a HasKey check.
    /// </summary>
    const int brojElemenata = 100;
    /// <summary>
    /// 31 days give 62 keys: CollectedDailyReward0..30 and SkippedDay0..30.
    /// </summary>
    const int brojDana = 31;
    /// <summary>
    /// 8 offers give 16 keys: ponudaFollow0..7 and ponudaShare0..7.
    /// </summary>
    const int brojPonuda = 8;

    void Awake() {
        if (control != null) {
            // This destroys the whole GameObject, so any other component on a duplicate goes with
            // it.
            GameObject.Destroy (gameObject);
        } else {
            control = this;
            GameObject.DontDestroyOnLoad (gameObject);
        }
    }

    /// <summary>
    /// Every key with its type: 'i', 'f' or 's'.
    /// </summary>
    List<KeyValuePair<char, string>> Kljucevi() {
        // List order is ints, floats, strings, then the indexed keys, and GetPlayerData writes its
        // records in this order.
        List<KeyValuePair<char, string>> kljucevi = new List<KeyValuePair<char, string>>();
        foreach (string k in intKljucevi.Split(' ')) kljucevi.Add(new KeyValuePair<char, string>('i', k));
        foreach (string k in floatKljucevi.Split(' ')) kljucevi.Add(new KeyValuePair<char, string>('f', k));
        foreach (string k in stringKljucevi.Split(' ')) kljucevi.Add(new KeyValuePair<char, string>('s', k));

        for (int c = 0; c < brojKategorija; c++) {
            kljucevi.Add(new KeyValuePair<char, string>('i', "characterActive" + c));
            kljucevi.Add(new KeyValuePair<char, string>('s', "boughtCharacter" + c));
            kljucevi.Add(new KeyValuePair<char, string>('s', "characterSeen" + c));
            for (int e = 0; e < brojElemenata; e++) {
                kljucevi.Add(new KeyValuePair<char, string>('i', "colorActiveCharacterC" + c + "E" + e));
            }
        }
        for (int d = 0; d < brojDana; d++) {
            kljucevi.Add(new KeyValuePair<char, string>('s', "CollectedDailyReward" + d));
            kljucevi.Add(new KeyValuePair<char, string>('s', "SkippedDay" + d));
        }

        for (int p = 0; p < brojPonuda; p++) {
            kljucevi.Add(new KeyValuePair<char, string>('s', "ponudaFollow" + p));
            kljucevi.Add(new KeyValuePair<char, string>('s', "ponudaShare" + p));
        }

        // Missions: done and collected by list index, progress by the mission's name.
        int brojMisija = System.Enum.GetValues(typeof(MissionsMainController.missionName)).Length;
        // One zadatak and one pokupioNagradu key per missionName value, so adding an enum value
        // adds its two keys.
        for (int m = 0; m < brojMisija; m++) {
            kljucevi.Add(new KeyValuePair<char, string>('s', "zadatak" + m));
            kljucevi.Add(new KeyValuePair<char, string>('s', "pokupioNagradu" + m));
        }
        // While missionControl is null, the per-mission progress keys are neither written by
        // GetPlayerData nor deleted by SetPlayerData.
        if (MissionsMainController.missionControl != null) {
            for (int m = 0; m < MissionsMainController.missionControl.missionList.Length; m++) {
                string ime = MissionsMainController.missionControl.missionList[m].mission_name;
                kljucevi.Add(new KeyValuePair<char, string>('i', ime));
                kljucevi.Add(new KeyValuePair<char, string>('s', ime + "0"));
            }
        }
        return kljucevi;
    }

    /// <summary>
    /// The keys that are set, each as its type, name and value.
    /// </summary>
    public byte[] GetPlayerData() {
        MemoryStream stream = new MemoryStream();
        BinaryWriter writer = new BinaryWriter(stream);
        foreach (KeyValuePair<char, string> k in Kljucevi()) {
            // Unset keys write no record, so SetPlayerData leaves them deleted on the receiving
            // device.
            if (!PlayerPrefs.HasKey(k.Value)) continue;
            // BinaryWriter writes the char in UTF-8, so 'i', 'f' and 's' each take one byte. The
            // name follows as a length-prefixed string, then a 4-byte int, a 4-byte float or
            // another length-prefixed string.
            writer.Write(k.Key);
            writer.Write(k.Value);
            if (k.Key == 'i') writer.Write(PlayerPrefs.GetInt(k.Value));
            else if (k.Key == 'f') writer.Write(PlayerPrefs.GetFloat(k.Value));
            else writer.Write(PlayerPrefs.GetString(k.Value));
        }
        writer.Flush();
        // With no listed key set, this returns an empty array.
        return stream.ToArray();
    }

    /// <summary>
    /// Replaces the kept keys with the payload's: a key missing from it is deleted.
    /// </summary>
    public void SetPlayerData(byte[] data) {
        foreach (KeyValuePair<char, string> k in Kljucevi()) {
            // Every listed key is cleared before reading, so the load replaces the saved data
            // rather than merging with it.
            PlayerPrefs.DeleteKey(k.Value);
        }
        BinaryReader reader = new BinaryReader(new MemoryStream(data));
        // An empty array runs no loop and leaves all listed keys deleted. A truncated record
        // throws EndOfStreamException here, after the earlier records are set, and
        // PlayerPrefs.Save below is then skipped.
        while (reader.BaseStream.Position < reader.BaseStream.Length) {
            // The reads must match GetPlayerData's write order: char, name, then the value.
            char tip = reader.ReadChar();
            string kljuc = reader.ReadString();
            // The record's own type char picks the setter, so a payload key that is not in
            // Kljucevi's list is still set.
            if (tip == 'i') PlayerPrefs.SetInt(kljuc, reader.ReadInt32());
            else if (tip == 'f') PlayerPrefs.SetFloat(kljuc, reader.ReadSingle());
            else PlayerPrefs.SetString(kljuc, reader.ReadString());
        }
        // Writes the prefs to disk now rather than when the app quits.
        PlayerPrefs.Save();
    }
}
