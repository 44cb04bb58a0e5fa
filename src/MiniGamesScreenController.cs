using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The mini-games list. Each entry's MiniGameField is filled on enable; a tap on an entry loads its
/// scene through the in-between scene, unless the pet is too tired, which opens the too-tired dialog
/// and keeps the game waiting for the video. The list hides the HUD, so its coins open the coin shop
/// (whose Back returns here), and closing it brings the main HUD back.
/// </summary>
public class MiniGamesScreenController : MonoBehaviour
{
    /// <summary>
    /// name is the icon under MiniIgreIkonice/ and the name of the entry's button holder; scene is
    /// the game's build index (4-11).
    /// </summary>
    [System.Serializable]
    public class MiniGame
    {
        public string name;
        public string title;
        public int scene;
        public MiniGameField field;
    }

    public MiniGame[] miniGames;
    public Camera hudCamera;
    public ScreenFlowController screenFlowController;

    string res2dCamera;
    string pom = string.Empty;
    int sceneWaiting;

    void OnEnable()
    {
        Constants.fullScreenActive = true;
        for (int i = 0; i < miniGames.Length; i++)
        {
            miniGames[i].field.SetIcon(miniGames[i].name);
            miniGames[i].field.SetGameName(miniGames[i].title, false);
            miniGames[i].field.SetButtonName(miniGames[i].name);
            miniGames[i].field.SetPlayDownloadButton(true);
            miniGames[i].field.SetBoxColliderWidth();
        }
    }

    void OnDisable()
    {
        Constants.fullScreenActive = false;
    }

    void Update()
    {
        if (Input.GetKeyUp(KeyCode.Escape) && !Constants.dialogActive)
        {
            screenFlowController.TurnOnPreviousRoom();
            screenFlowController.hudControll.ChangeRoom(0);
        }

        if (Input.GetMouseButtonDown(0))
        {
            res2dCamera = RaycastFunct2DCamera(Input.mousePosition);
            ButtonAnimation(res2dCamera, 0);
        }
        else if (Input.GetMouseButtonUp(0))
        {
            string n = RaycastFunct2DCamera(Input.mousePosition);
            if (res2dCamera == n && !Constants.dialogActive)
            {
                ClickOn2DObject(n);
            }
            ButtonAnimation(res2dCamera, 1);
        }
    }

    void ClickOn2DObject(string objName)
    {
        if (objName == "CloseMiniGames")
        {
            SoundController.soundController.PlayInterfaceSound(0);
            screenFlowController.TurnOnPreviousRoom();
            screenFlowController.hudControll.ChangeRoom(0);
        }
        else if (objName == "CoinsBalanceShop")
        {
            SoundController.soundController.PlayInterfaceSound(8);
            Constants.upaliShopIzListeMiniIgrica = true;
            screenFlowController.TurnOnCoinsShop();
        }
        for (int i = 0; i < miniGames.Length; i++)
        {
            if (objName == miniGames[i].name)
            {
                SoundController.soundController.PlayInterfaceSound(0);
                // Tired is the same judgement EnergyController makes: sleep energy under 10.
                if (Constants.umoranJe)
                {
                    sceneWaiting = miniGames[i].scene;
                    Constants.toTiredIzMiniGames = true;
                    screenFlowController.TurnOnToTiredDialog();
                }
                else
                {
                    LoadGame(miniGames[i].scene);
                }
            }
        }
    }

    /// <summary>
    /// Called by ToTiredDialog after the video, which has already given the pet 50 sleep energy.
    /// </summary>
    public void ActivateGameAfterWatchingTheVideo()
    {
        LoadGame(sceneWaiting);
    }

    /// <summary>
    /// The flags tell the main scene, when it loads again, to reopen this list (izMiniIgrica) and to
    /// count the time played into the play energy (vremePaljenjaMiniIgrice).
    /// </summary>
    void LoadGame(int scene)
    {
        Constants.izMiniIgrica = true;
        Constants.poceoMiniIgricu = true;
        Constants.vremePaljenjaMiniIgrice = Time.time;
        MedjuScenaLoader.sceneForLoadMedjuscena = scene;
        SceneManager.LoadScene(1);
    }

    void ButtonAnimation(string arg, int on)
    {
        if (on == 0)
        {
            pom = arg;
            if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
            {
                GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
            }
        }
        else if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
        {
            GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
        }
    }

    string RaycastFunct2DCamera(Vector3 touch)
    {
        RaycastHit hit;
        Ray ray = hudCamera.ScreenPointToRay(touch + Vector3.forward * 4.71f);
        if (Physics.Raycast(ray, out hit, 30f))
        {
            return hit.transform.name;
        }
        return string.Empty;
    }
}
