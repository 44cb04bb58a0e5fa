/*
 * Wraps Google Play Games sign-in, achievements, leaderboards and saved-game cloud storage on an
 * object kept across scenes. Start configures and activates the platform and may sign in silently.
 * Sign-in state goes to the object named "2.SettingsDialog" through CheckedGoogle and HaveSave,
 * and each call is skipped when that object is absent. A cloud save or load sets mSaving, then
 * moves through a chain of callbacks: SavedGameSelected, then SavedGameOpened, which uses mSaving
 * to choose between commit and read, then SavedGameWritten or SavedGameLoaded. The autoSave flag
 * marks silent saves, so SavedGameWritten skips the ScreenFlowController notifications for them.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.SavedGame;
using System;





public class GooglePlayScript : MonoBehaviour
{



    /// <summary>
    /// ShowLeaderBoard and the success branch of ShowAchievements call OnemoguciResume on kom
    /// without a null check, so kom must be assigned before those two are used.
    /// </summary>
    public Komunikacija kom;

    bool logging_in = false;
    /// <summary>
    /// This is the script's own flag, separate from Social.localUser.authenticated. Achievements,
    /// scores and cloud saves check only this flag.
    /// </summary>
    bool logged = false;
    public bool loadGameByLoggin = false;

    // this value is set to true when making a call to save game progress to the cloud, and
    // is false when making a call to read from the cloud instead.
    bool mSaving = false;

    // when auto save is requested, don't try to show the UI but simply save directly
    bool autoSave = false;

    /// <summary>
    /// One array serves achievements and leaderboards alike. It is indexed by the int passed to
    /// UnlockAchievements, SetAchievementProgress, PublishScore and ShowLeaderBoard, and any index
    /// outside 0 to 5 throws IndexOutOfRangeException.
    /// </summary>
    private string[] LeaderBoardsIds = new string[]{
        "PLAY_GAMES_ID_PLACEHOLDER_0" ,
        "PLAY_GAMES_ID_PLACEHOLDER_1" , 
        "PLAY_GAMES_ID_PLACEHOLDER_2" ,
        "PLAY_GAMES_ID_PLACEHOLDER_3" ,
        "PLAY_GAMES_ID_PLACEHOLDER_4" ,
        "PLAY_GAMES_ID_PLACEHOLDER_5"
    };

    void Start()
    {

        // Keeping the object across scene loads preserves the sign-in flags and the pending
        // callbacks.
        DontDestroyOnLoad(gameObject);

        if (logged || logging_in)
        {
            Debug.LogWarning("Ignoring repeated call to Authenticate().");
        }
        else
        {


            // enables saving game progress.
            PlayGamesClientConfiguration config = new
        PlayGamesClientConfiguration.Builder()
                .EnableSavedGames()
                .Build();
            // InitializeInstance must come before Activate. EnableSavedGames is required for the
            // SavedGame calls used further down.
            PlayGamesPlatform.InitializeInstance(config);
            // recommended for debugging:
            PlayGamesPlatform.DebugLogEnabled = true;
            // Activate the Google Play Games platform
            PlayGamesPlatform.Activate();













            // Silent first sign-in happens only when "Sesija" equals 2, and the "LogujSePrviPut"
            // key makes it happen once. Example: session 1 does nothing; session 2 signs in and
            // sets the key; later sessions skip this block.
            int instalacija = PlayerPrefs.GetInt("Sesija", 0);

            if (!PlayerPrefs.HasKey("LogujSePrviPut"))
            {
                if (instalacija == 2)
                {
                    PlayerPrefs.SetString("LogujSePrviPut", "log");
                    LoggIn(false);

                }
            }

            // A remembered sign-in, stored by the success paths and deleted by LoggOut, triggers a
            // silent sign-in on each launch.
            if (PlayerPrefs.HasKey("LogovanSaGoogle"))
            {
                LoggIn(false);
            }


        }




    }


    public bool IsLoggedIn()
    {
        // Reads the platform state directly, so this can differ from the logged field.
        return Social.localUser.authenticated;
    }



    public void CheckSignIn()
    {
        if (IsLoggedIn())
        {
            LoggedIn();


        }
        else
        {
            NotLoggedIn();
        }

        // LoggedIn and NotLoggedIn already call SettingsCheck, so it runs twice on this path.
        SettingsCheck();
    }


    void LoggedIn()
    {

        if (loadGameByLoggin)
        {
            loadGameByLoggin = false;
        }

        if (GameObject.Find("2.SettingsDialog") != null)
        {
            GameObject.Find("2.SettingsDialog").GetComponent<SettingsScreenController>().CheckedGoogle("logged");
        }

        SettingsCheck();
    }


    void NotLoggedIn()
    {
        if (GameObject.Find("2.SettingsDialog") != null)
        {
            GameObject.Find("2.SettingsDialog").GetComponent<SettingsScreenController>().CheckedGoogle("notLogged");
        }

        SettingsCheck();
    }



    /// <summary>
    /// Reports according to logged, not the platform state. When logged is false it also tells the
    /// dialog that no save exists.
    /// </summary>
    public void SettingsCheck()
    {
        if (logged == true)
        {
            Debug.Log("Settings Check!");
            if (GameObject.Find("2.SettingsDialog") != null)
            {
                GameObject.Find("2.SettingsDialog").GetComponent<SettingsScreenController>().CheckedGoogle("logged");
            }
        }
        else
        {
            Debug.Log("Settings Check -> Not Logged In -> no saves!");
            if (GameObject.Find("2.SettingsDialog") != null)
            {
                GameObject.Find("2.SettingsDialog").GetComponent<SettingsScreenController>().CheckedGoogle("notLogged");
            }
            HaveSave(false);
        }
    }




    void FetchCallback(SavedGameRequestStatus status, List<ISavedGameMetadata> game)
    {
    }

    void HaveSave(bool havesave)
    {
        Debug.Log("Application.loadedLevel == 1 GPlaySkripta -> have save! : " + havesave);
        if (GameObject.Find("2.SettingsDialog") != null)
        {
            GameObject.Find("2.SettingsDialog").GetComponent<SettingsScreenController>().HaveSave(havesave);
        }
    }


    /// <summary>
    /// HaveSave(true) only on Success with at least one metadata entry; every other outcome reports
    /// no save.
    /// </summary>
    void FetchCallback2(SavedGameRequestStatus status, List<ISavedGameMetadata> game)
    {
        if (status == SavedGameRequestStatus.Success)
        {
            if (game.Count > 0)
            {
                HaveSave(true);
            }
            else
            {
                HaveSave(false);
            }
        }
        else
        {
            HaveSave(false);
        }
    }




    public void LoggOut()
    {
        // Deleting the key stops Start from signing in silently on the next launch.
        logged = false;
        PlayerPrefs.DeleteKey("LogovanSaGoogle");
        ((PlayGamesPlatform)Social.Active).SignOut();

        Debug.Log("Logged OUT!");
    }







    /// <summary>
    /// When save is true, a successful authentication goes straight to _SaveToCloud, which shows
    /// the save picker. If the user is already authenticated, the else branch marks logged and
    /// stores the key without using save.
    /// </summary>
    public void LoggIn(bool save)
    {
        if (kom != null)
        {
            kom.OnemoguciResume();
        }

        if (!Social.localUser.authenticated)
        {
            Social.localUser.Authenticate((bool success) =>
            {
                if (success)
                {
                    LoggedCallback();

                    if (save == true)
                    {
                        _SaveToCloud();
                    }


                    if (fromMinigames)
                    {

                    }
                    else if (fromSettings)
                    {
                    }



                }
                else
                {

                    Debug.Log("Logging Error!");

                    logging_in = false;
                    // no need to show error message (error messages are shown automatically
                    // by plugin)
                    NotLoggedIn();

                    // Authentication can still finish after a reported failure, so the platform
                    // state is polled for about five seconds.
                    StartCoroutine(LoggingCheckCoroutine());

                }
            });
        }
        else
        {
            logged = true;
            LoggedIn();
            Debug.Log("Finaly Logged In!");
            if (kom != null)
            {
                kom.OnemoguciResume();
            }
            PlayerPrefs.SetString("LogovanSaGoogle", "log");
            logging_in = false;
        }
    }



    private IEnumerator LoggingCheckCoroutine()
    {
        // Up to 10 checks 0.5 s apart. The first authenticated check runs LoggedCallback and stops
        // the loop.
        for (int i = 0; i < 10; i++)
        {
            if (IsLoggedIn() == false)
            {
                NotLoggedIn();
                yield return new WaitForSeconds(0.5f);
            }
            else
            {
                LoggedCallback();
                yield return null;
                break;
            }
        }
    }


    void LoggedCallback()
    {

        logged = true;
        LoggedIn();
        Debug.Log("Finaly Logged In!");
        // Start only tests whether this key exists, so the stored value does not matter.
        PlayerPrefs.SetString("LogovanSaGoogle", "aaa");
        Debug.Log("logovao se");
        logging_in = false;



        SettingsCheck();
    }


    //****************** Achievements

    public void UnlockAchievements(int ach)
    {
        Debug.Log("PozivaFunkciju Otkljucavam ACH " + ach);
        if (logged)
        {
            Debug.Log("Ako je logovan Otkljucavam ACH " + ach);

            // Progress 100 marks the achievement fully unlocked. Without logged nothing is
            // reported and no sign-in is attempted.
            Social.ReportProgress(LeaderBoardsIds[ach], 100.0f, (bool success) =>
            {
            });
        }
    }





    public void SetAchievementProgress(int steps, int ach)
    {
        Debug.Log("PozivaFunkciju PodesiProgress ACH " + ach + " za koraka: " + steps);
        if (logged)
        {
            Debug.Log("achGGG: " + ach + " prog: " + steps);

            ((PlayGamesPlatform)Social.Active).IncrementAchievement(
 LeaderBoardsIds[ach], steps, (bool success) =>
 {
 });
        }
    }


    public void ShowAchievements()
    {
        if (logged)
        {
            ((PlayGamesPlatform)Social.Active).ShowAchievementsUI();
        }
        else
        {
            // When logged is false, this tries to sign in and shows the UI only on success; a
            // failure is silent. The log line after this block runs immediately, before the
            // callback.
            Social.localUser.Authenticate((bool success) =>
            {
                if (success)
                {
                    kom.OnemoguciResume();
                    logged = true;
                    ((PlayGamesPlatform)Social.Active).ShowAchievementsUI();
                }
            });
        }
        Debug.Log(" Showing Achievements ");
    }



    public void PublishScore(int leaderBoardID, int Score)
    {   //Publish Score on Google 
        Debug.Log("GP Publish Score id:" + leaderBoardID + " Score:" + Score);
        // A score submitted while logged is false is dropped.
        if (logged)
        {
            Social.ReportScore(Score, LeaderBoardsIds[leaderBoardID], (bool success) =>
            {
                Debug.Log("-------Logovan Sam i saljem skor success: " + success);

            });
        }


    }



    public void ShowLeaderBoard(int leaderBoardID)
    {
        // The array is indexed here before any check, so a bad id throws even when nothing else
        // would run.
        Debug.Log("PrikaziLeaderBoard za igricu " + LeaderBoardsIds[leaderBoardID] + " Logovan je: " + logged);
        kom.OnemoguciResume();
        if (logged)
        {
            ((PlayGamesPlatform)Social.Active).ShowLeaderboardUI(LeaderBoardsIds[leaderBoardID]);
        }
        else
        {
            Social.localUser.Authenticate((bool success) =>
            {
                if (success)
                {
                    kom.OnemoguciResume();
                    logged = true;
                    ((PlayGamesPlatform)Social.Active).ShowLeaderboardUI(LeaderBoardsIds[leaderBoardID]);
                }
                else
                {
                    Debug.Log("Nije uspeo da se logguje na Google Play!");
                }
            });
        }


    }




    //*********************************** Cloudzzzzz ********************************** 
    static Action<bool> wx;
    static Action<bool> wy;
    static Action<bool> wz;




    /// <summary>
    /// Passing null as the filename makes SaveToCloud show the picker instead of writing a fixed
    /// slot.
    /// </summary>
    public void _SaveToCloud()
    {
        if (kom != null)
        {
            kom.OnemoguciResume();
        }
        SaveToCloud(null);
    }




    public void _LoadFromCloud()
    {
        if (kom != null)
        {
            kom.OnemoguciResume();
        }
        LoadFromCloud();
    }



    // automatically save using this name
    string mAutoSaveName = "Autosave";

    // the funciton called when we feel its time to autosave progress
    public void AutoSave()
    {
        Debug.Log("Autosave Function Called!");
        // autoSave is set before the save starts so SavedGameWritten can tell this save from a
        // user request.
        if (logged)
        {
            autoSave = true;
            SaveToCloud(mAutoSaveName);
        }
    }


    // we process the data in this function after it's done
    void ProcessCloudData(byte[] cloudData)
    {
        // Null means the read returned no stored bytes. Non-null bytes go unchanged to
        // SaveLoadControll.control.SetPlayerData.
        if (cloudData == null)
        {
            Debug.Log("No data saved to the cloud yet...");
            return;
        }

        Debug.Log("Decoding cloud data from bytes. cloudData lenght = " + cloudData.Length);
        SaveLoadControll.control.SetPlayerData(cloudData);

        Debug.Log("Merging with existing game progress.");





    }



    // loads the game from the cloud
    public void LoadFromCloud()
    {
        // Clearing mSaving makes SavedGameOpened read the slot rather than commit to it. The
        // picker lists one save and hides "Add new", so a load can only use an existing slot.
        Debug.Log("Loading game progress from the cloud.");


        // make sure we know we're loading (as opposed to saving)
        mSaving = false;

        // For the purpose of this demo, we show saved games UI
        // in order to select a saved game to load.
        // You can also choose to load without showing UI, though.
        ((PlayGamesPlatform)Social.Active).SavedGame.ShowSelectSavedGameUI("Select saved game to load",
            1,      // max number of saved games to show
                    false,   // show "Add new" button
                    true,   // show "Delete" button
            SavedGameSelected);
    }




    void SaveToCloud(string filename)
    {

        // When logged is false this does nothing, so a save requested before sign-in is silently
        // skipped.
        if (logged)
        {
            Debug.Log("Saving progress to the cloud...");


            // Set before the picker or open call, because the callbacks read mSaving later. An
            // opposite request started in between flips the branch that SavedGameOpened takes.
            mSaving = true;

            // if save game filename isn't provided, we don't know which saved
            // game to save to, then we need to show UI so the user will select the
            // save game to overwrite:
            if (filename == null)
            {
                ((PlayGamesPlatform)Social.Active).SavedGame.ShowSelectSavedGameUI("Save game progress",
                    4,      // max number of saved games to show
                            true,   // show "Add new" button
                            true,   // show "Delete" button
                    SavedGameSelected);
            }
            else
            {
                // if we DO know the filename, then we skip the UI step and write the game
                // straight away:
                ((PlayGamesPlatform)Social.Active).SavedGame.OpenWithAutomaticConflictResolution(filename,
                    DataSource.ReadCacheOrNetwork,
                    ConflictResolutionStrategy.UseLongestPlaytime,
                    SavedGameOpened);
            }
        }
    }



    // callback method that gets called when the Cancel/Select/New/Delete button is pressed
    // in the "Show save games" UI:
    public void SavedGameSelected(SelectUIStatus status, ISavedGameMetadata game)
    {
        // The metadata for an "Add new" choice can have an empty filename. When saving, that
        // filename is replaced with "save" plus DateTime.Now.ToBinary(), a long integer that
        // differs from moment to moment. When loading, an empty filename is passed on unchanged.
        if (status == SelectUIStatus.SavedGameSelected)
        {

            string GameFileName = game.Filename;
            Debug.Log("opening saved game:  " + game);
            Debug.Log("opening filename:  " + GameFileName);


            if (mSaving)
            {
                if (GameFileName == null || GameFileName.Length == 0)
                {
                    GameFileName = "save" + DateTime.Now.ToBinary();

                    Debug.Log("opening filename2 :  " + GameFileName);

                }


            }




            ((PlayGamesPlatform)Social.Active).SavedGame.OpenWithAutomaticConflictResolution(GameFileName,
                DataSource.ReadCacheOrNetwork,
                ConflictResolutionStrategy.UseLongestPlaytime,
                SavedGameOpened);
        }
        else
        {
            Debug.LogWarning("Error selecting save game: " + status);
        }
    }




    public byte[] GetBytes(string str)
    {
        // Copies the raw UTF-16 code units, two bytes per char, with no encoding step: "ab"
        // becomes 4 bytes.
        byte[] bytes = new byte[str.Length * sizeof(char)];
        Buffer.BlockCopy(str.ToCharArray(), 0, bytes, 0, bytes.Length);
        return bytes;
    }


    public string GetString(byte[] bytes)
    {
        // The reverse of GetBytes. With an odd byte count the char array holds one byte fewer than
        // BlockCopy is asked to copy, so BlockCopy throws ArgumentException.
        char[] chars = new char[bytes.Length / sizeof(char)];
        Buffer.BlockCopy(bytes, 0, chars, 0, bytes.Length);
        return new string(chars);
    }



    // callback that gets called when the game is opened during loading or cloud saving
    public void SavedGameOpened(SavedGameRequestStatus status, ISavedGameMetadata game)
    {
        if (status == SavedGameRequestStatus.Success)
        {
            if (mSaving)
            {


                // if we are saving, obtain the bytes to be written from the data cache.
                byte[] savedData = null;

                Debug.Log("Saving to " + game);
                Debug.Log("Saving to2  " + game.Filename);
                Debug.Log("Saving to3  " + mAutoSaveName);



                // The payload comes entirely from SaveLoadControll.control; savedData above only
                // controls the cover image.
                byte[] bytesToSave = SaveLoadControll.control.GetPlayerData();

                string descriptionString = string.Empty;

                // Only the slot named by mAutoSaveName gets the "AutoSave_" description prefix.
                if (game.Filename == mAutoSaveName)
                {
                    descriptionString = "AutoSave_ Level : " + Constants.level + " at " + DateTime.Now;

                }
                else
                {
                    descriptionString = "Level : " + Constants.level + " at " + DateTime.Now;
                }

                Debug.Log("naslov: " + descriptionString);


                // The played time comes from PlayerPrefs, and a stored 0 falls back to seconds
                // since startup. Example: 5400 gives 1 h 30 min. UseLongestPlaytime conflict
                // resolution compares this value.
                float ukupnoVremeUApplikaciji = PlayerPrefs.GetFloat("ukupnoVremeUApplikaciji", 0.0f);

                if (ukupnoVremeUApplikaciji == 0.0f)
                {
                    ukupnoVremeUApplikaciji = Time.realtimeSinceStartup;
                }



                TimeSpan playedTime = TimeSpan.FromSeconds(ukupnoVremeUApplikaciji);

                SavedGameMetadataUpdate.Builder builder = new SavedGameMetadataUpdate.Builder()
                    .WithUpdatedPlayedTime(playedTime)
                    .WithUpdatedDescription(descriptionString);


                if (savedData != null)
                {
                    Debug.Log("Save image of len " + savedData.Length);
                    builder = builder.WithUpdatedPngCoverImage(savedData);
                }
                else
                {
                    Debug.Log("No image avail");
                }
                SavedGameMetadataUpdate updatedMetadata = builder.Build();



                ((PlayGamesPlatform)Social.Active).SavedGame.CommitUpdate(game, updatedMetadata, bytesToSave,
                    SavedGameWritten);
            }
            else
            {
                // if we are loading, we are simply interested in the bytes to play with.
                mAutoSaveName = game.Filename;
                // The assignment just above points AutoSave at the loaded slot, so later autosaves
                // overwrite that slot and receive the AutoSave_ description.
                Debug.Log("load : " + mAutoSaveName);


                ((PlayGamesPlatform)Social.Active).SavedGame.ReadBinaryData(game,
                    SavedGameLoaded);
            }
        }
        else
        {
            Debug.LogWarning("Error opening game: " + status);
        }
    }





    // callback that gets called when the saved game data has been read

    public void SavedGameLoaded(SavedGameRequestStatus status, byte[] data)
    {
        if (status == SavedGameRequestStatus.Success)
        {
            // handle reading or writing of saved game.
            Debug.Log("SaveGameLoaded, success=" + status);
            // Only a successful read reaches ProcessCloudData; failures are only logged.
            ProcessCloudData(data);
        }
        else
        {
            Debug.LogWarning("Error reading game: " + status);
        }
    }


    // callback that gets called when the game is saved cloud saving
    public void SavedGameWritten(SavedGameRequestStatus status, ISavedGameMetadata game)
    {
        if (status == SavedGameRequestStatus.Success)
        {
            // handle reading or writing of saved game.
            Debug.Log("Game " + game.Description + " written");
            // Any successful write also tells the settings dialog that a save now exists.
            HaveSave(true);
            // The flag is cleared after one use, so the next save counts as user-requested unless
            // AutoSave sets it again.
            if (autoSave == true)
            {
                autoSave = false;
            }
            else
            {
                if (GameObject.Find("ScreenFlowController") != null)
                {
                    GameObject.Find("ScreenFlowController").GetComponent<ScreenFlowController>().SuccessfullySavedOnCloud();
                }

            }

        }
        else
        {
            Debug.LogWarning("Error saving game: " + status);
            if (autoSave == true)
            {
                autoSave = false;
            }
            else
            {
                // User-requested saves report success or failure to ScreenFlowController when that
                // object exists.
                if (GameObject.Find("ScreenFlowController") != null)
                {
                    GameObject.Find("ScreenFlowController").GetComponent<ScreenFlowController>().ErrorWhenSavingOnCloud();
                }
            }


        }
    }






    /// <summary>
    /// Set to true by the two entry points below and read in LoggIn's success callback. Nothing in
    /// this class sets them back to false.
    /// </summary>
    bool fromSettings = false;
    bool fromMinigames = false;

    public void LogujSeIzSettings(bool param)
    {
        fromSettings = true;
        LoggIn(param);
    }

    public void LogujSeIzMiniGames(bool param)
    {
        fromMinigames = true;
        LoggIn(param);
    }




    public static bool allowDisable = false;
}
