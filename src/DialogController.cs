/*
 * Holds every dialog panel in one array indexed by DialogMode and switches them on and off.
 * ShowDialog mutes sounds, hides all panels and shows one, while ShowDialogOverDialog stacks one
 * on top without hiding the rest. TurnOffDialogs restores sound and normal time scale and, while
 * the 3D scene is active, restarts an idle animation and sound picked from the first true global
 * state flag. TurnOffDialogsWithoutPlayingAnimation does the same with fewer states and without
 * unmuting, and QuitDialog hides one panel and touches nothing else.
 */
using UnityEngine;

public class DialogController : MonoBehaviour {

 
 public     AnimationsController         animations;
 public     MainSceneManager              mainManager;

 /// <summary>
 /// Order must match DialogMode, since callers pass enum values as ints.
 /// </summary>
 public GameObject[] dialogArray;
 /// <summary>
 /// Scene root checked on close; idle animations restart only while it is active in the hierarchy.
 /// </summary>
 public GameObject all3D;

 // Indices into dialogArray.
 public enum DialogMode
 {
  languages,
  legalSupport,
  reward,
  settingsQuit,
  quit,
  NotEnoughD,
  ExchangeD,
  NotEnoughC,
  tooTired,
  shareScreenshot,
  levelUp,
  dailyReward,
  afterTheFirstDailyReward,
  SpecialOffer,
  AboutDeveloper,
  Missions,
  Rate1,
  Rate2,
  Rate3,
  Share,
  Follow,
  Volume,
  WatchVideo,
  NoInternetConnection,
  UnlockNow,
  BestLookReward,
  PredictionDialogNo1,
  PredictionDialogNo2,
  SuccessGameSave,
  ErrorGameSave
 }


 #region Dialogs

 /// <summary>
 /// Every other entry is deactivated first, so only the requested dialog stays visible. When a
 /// SoundController object is present, all sounds are muted except sound 111.
 /// </summary>
 public void ShowDialog(int dialog)
  {
   
   Debug.Log("ShowDialog: " + dialog);
   
   if (GameObject.Find("SoundController") != null) {
    SoundController.soundController.MuteAllSounds("mute");
    SoundController.soundController.StopAnimationSound();
    SoundController.soundController.UnmuteSound(111);
    
    
   }

   // Invoke finds the method by name after 0.1 seconds, so renaming TurnOffHandPointers breaks
   // this call.
   Invoke("TurnOffHandPointers", 0.1f);
   
   
   for (int i = 0; i < dialogArray.Length; i++)
    {
     dialogArray[i].SetActive(false);    
    }
   
   if (dialogArray[dialog] != null)
   {
    dialogArray[dialog].SetActive(true);


    mainManager.TurnOffMainBubbles();
   }
   
   
   
   
  }

 /// <summary>
 /// Stops tutorial coroutines and hides hand pointers, only while a MainRoomTutorials object is in
 /// the scene.
 /// </summary>
 private void TurnOffHandPointers() {
  if (GameObject.Find("MainRoomTutorials") != null) {
   
   mainManager.StopTutorialCoroutines();
   RoomTutorials._instance.TurnOffHandPointers();
   
   
  }
 }
 
 /// <summary>
 /// Leaves other dialogs active and changes no sound, hand pointers or main bubbles.
 /// </summary>
 public void ShowDialogOverDialog(int dialog)
 {
  if (dialogArray[dialog] != null) {
   dialogArray[dialog].SetActive(true);
  }
  else {
   Debug.Log("**** No Dialog Present ****");
  }
 }
 

 public void TurnOffDialogs()
 {
  
  SoundController.soundController.MuteAllSounds("unmute");
  
  for (int i = 0; i < dialogArray.Length; i++)
  {
   if (dialogArray[i] != null)
   {
    dialogArray[i].SetActive(false);
   }
  }

  // Time scale is forced back to 1 on close, whatever it was.
  Time.timeScale = 1;
  
  if (all3D.activeInHierarchy == true ) {
   
   animations.ResetIdleCountersALL();
   
   // Flags are tested in order and the first true one decides the animation; in the wheel of
   // fortune state only the animation sound is stopped.
   if (Constants.wheelOfFortuneActive == true) {
    
    
    SoundController.soundController.StopAnimationSound();

    // Idle Cakanja u kuci
   } else if (Constants.poceoIdleZaJedenje == true ) {
    
    // Cakanje u kuci
    animations.PlayAnimation(23);
    SoundController.soundController.PlaySound(21);
    
   }
   // Idle Ljuljanja u sobi
   else if (Constants.poceloLjuljanje == true ) {
    
    // Ljuljanje u sobi
    animations.PlayAnimation(24);
    SoundController.soundController.PlaySound(21);
    
   }
   // deca spava
   else if (Constants.spavaAvatar == true) {
    
    // Spavanje u kuci
    animations.SleepingLoop();
    
   }
   // Kukici je
   else if (Constants.uKuciciJe == true) {
    
    if (Constants.umoranJe == true) {
     animations.PlayAnimation(26);
    }
    else {
     animations.PlayAnimation(29);
    }

   }
   else if (Constants.dressUpSobaAktivna == true ) {
    
    animations.PlayDressUpIdle();
    SoundController.soundController.PlaySound(21);
   }
   
   // Pitaj da se muzes
   else if (Constants.piskiMuSe == true ) {
    
    animations.PlayAnimation(16);

    // Even split: values 0 to 49 pick sound 26, 50 to 99 pick sound 27.
    int diceTwoSounds = Random.Range(0, 100);

    if (diceTwoSounds < 50) {
     SoundController.soundController.PlaySoundWithDelayFunction(26, 0.2f);
    }
    else {
     SoundController.soundController.PlaySoundWithDelayFunction(27, 0.2f);
    }
    
   }
   
   
   // Kad se gladan
   else if (Constants.gladanJe == true ) {
    
    
    animations.PlayAnimation(20);

    
    SoundController.soundController.PlaySoundWithDelayFunction(30, 2.1f);

   }
   
   // Umoran
   
   
   else if (Constants.umoranJe == true ) {
    
    
    animations.PlayAnimation(25);
    
    int whichCrankyType = Random.Range(0, 100);

    if (whichCrankyType < 50) {
     SoundController.soundController.PlaySoundWithDelayFunction(37, 0.2f);
    }
    else {
     SoundController.soundController.PlaySoundWithDelayFunction(38, 0.2f);
    }

   }
   
   
   
   
   else if (Constants.smorenJe == true ) {

    
    animations.PlayAnimation(18);
    
    SoundController.soundController.PlaySoundWithDelayFunction(28, 2.2f);

   }
   else {
    
    animations.PlayAnimation(12);
    SoundController.soundController.PlaySound(21);
    
   }
   
  }

 }


 /// <summary>
 /// Unlike TurnOffDialogs it leaves sounds muted and checks only four state flags, falling back to
 /// PlayIdle rather than a fixed animation.
 /// </summary>
 public void TurnOffDialogsWithoutPlayingAnimation() {
  
  for (int i = 0; i < dialogArray.Length; i++)
  {
   if (dialogArray[i] != null)
   {
    dialogArray[i].SetActive(false);
   }
  }

  Time.timeScale = 1;
  
  if (all3D.activeInHierarchy == true ) {
   
   animations.ResetIdleCountersALL();
   
   if (Constants.poceoIdleZaJedenje == true ) {
    
    // Cakanje u kuci
    animations.PlayAnimation(23);
    SoundController.soundController.PlaySound(21);
    
   }
   // Idle Ljuljanja u sobi
   else if (Constants.poceloLjuljanje == true ) {
    
    // Ljuljanje u sobi
    animations.PlayAnimation(24);
    SoundController.soundController.PlaySound(21);
    
   }
   // deca spava
   else if (Constants.spavaAvatar == true) {
    
    // Spavanje u kuci
    animations.SleepingLoop();
    
   }
   else if (Constants.dressUpSobaAktivna == true ) {
    
    animations.PlayDressUpIdle();
    SoundController.soundController.PlaySound(21);

   }
   
   else {
    animations.PlayIdle("gasenjeDijaloga");
   }
   
  }

 }
 
 /// <summary>
 /// True only if the entry exists and is active in the hierarchy, so a dialog under an inactive
 /// parent reports false.
 /// </summary>
 public bool CheckIfTheDialogIsActive(int arg)
  {
   if (dialogArray[arg] != null) {
    
    if (dialogArray[arg].activeInHierarchy) {
     
     return true;

    }

     return false;

   }

   return false;
   
  }


 /// <summary>
 /// Hides one dialog without restoring time scale, sound or animations.
 /// </summary>
 public void QuitDialog(int arg)
  {
   if (dialogArray[arg] != null)
   {
     dialogArray[arg].SetActive(false);
   }
   
  }
 
 

 #endregion 
 
}
