/*
 * Runs a daily bonus streak whose progress lives entirely in PlayerPrefs: the open day index,
 * per-day collected and skipped keys, running coin and diamond totals, and the time of the last
 * collection. Awake chooses one of two inspector day lists. SetDailyRewards must run after that;
 * it fixes whether this round pays coins or diamonds, then CheckDailyMission works out which day
 * is open and fills the slider. CollectedReward banks the open day's reward into the running total
 * and Update counts the shown number up to it. CollectRewardAtTheEndOfDailyBonus pays the total
 * out once every day has passed and restarts the round.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Malee;

// ReSharper disable once InconsistentNaming
// ReSharper disable once IdentifierTypo
public class DailyRewardController : MonoBehaviour
{
 public ScreenFlowController  screenFlowController;

 public static DailyRewardController dailyRewardController;

 public CoinsController coinsController;

 #region
 /// <summary>
 /// One configured day: a label and the cards it pays; only the first card is shown on the slider,
 /// but every card is added on collection.
 /// </summary>
 [Serializable]
 public class Rewards
 {
  
  
  public string     whatDay;
  public Card[] allCards;
 }

 [Serializable]
 public class RewardsFinal : ReorderableArray<Rewards> { }
 
 
 
 [Serializable]
 public class CardElement : ReorderableArray<Card> { }
 
 [Serializable]
 public class Card {
  
  public string     cardName;
  
  [Header("---------------------------------")]
  public CardType     cardType;

  [Header("---------------------------------")]
  public int     coinNumber;
  public int     diamondNumber;

  
  
  
 }
 
 
 public enum CardType {
  Coin,
  Diamond
 }
 
 public DailyRewardDialog dailyRewardDialog;
 
 /// <summary>
 /// Number currently written in valueText; Update steps it toward numberOfWonND.
 /// </summary>
 private int     currentlyShownNum;
 /// <summary>
 /// Target of the counter animation: the round's accumulated coins or diamonds.
 /// </summary>
 private int     numberOfWonND;
 /// <summary>
 /// Time.time of the last counter step, used to keep steps at least 0.005 seconds apart.
 /// </summary>
 private float     coinsStep;

 public Text valueText;
 
 
 #endregion

 /// <summary>
 /// Day list in use, assigned from rewardListA or rewardListB in Awake; SetFieldState indexes it by
 /// slider child position, so it needs at least as many entries as the slider has children.
 /// </summary>
 [Space(10)]
 [Header("----------------------------------")]
 [Space(10)]
 [Reorderable()]
 private RewardsFinal rewardList ;

 [Reorderable()]
 public RewardsFinal rewardListA ;

 [Reorderable()]
 public RewardsFinal rewardListB ;

 
 
 
 
 [HideInInspector]
 public DailyBonusFieldState      fieldState;

 public enum DailyBonusFieldState {
  ActiveState,
  CompletedState,
  SkippedState,
  OtherState
 }


 public Transform slider;
 
 /// <summary>
 /// Zero-based index of the open day, mirrored in the "dayEntered" PlayerPrefs key; -1 means no
 /// stored value yet, and a value at or past rewardList.Length means the round is finished.
 /// </summary>
 private int dayEntered;


 // Use this for initialization
 void Start()
 {
  
 }

 private void Awake() {
  
  // Must run before SetDailyRewards or anything else that reads rewardList.
  CheckABVersion(); 
  
 }

 private void CheckABVersion() {
  
  if (Constants.ATest) {
   rewardList = rewardListA;
  }
  else {
   rewardList = rewardListB;
  }
  
  
 }

 /// <summary>
 /// Rounds alternate: while the "FirstRound" key is absent the first card of every day pays coins,
 /// otherwise diamonds; the key is toggled in CollectRewardAtTheEndOfDailyBonus. The shared flag
 /// set here also selects the counter colours and step size.
 /// </summary>
 public void SetDailyRewards() {

  
  if (!PlayerPrefs.HasKey("FirstRound")) {
   
   for (int i = 0; i < rewardList.Length; i++) {
    rewardList[i].allCards[0].cardType   = CardType.Coin;
   }

   Constants.dobijaNovciceDnevneNagrade = true;
  }
  else {
   
   for (int i = 0; i < rewardList.Length; i++) {
    rewardList[i].allCards[0].cardType   = CardType.Diamond;
   }

   Constants.dobijaNovciceDnevneNagrade = false;
  }
  
  
  
  CheckDailyMission();
  
 }

 /// <summary>
 /// Call after the player takes the open day's reward. The per-day key makes a repeat call for the
 /// same day add nothing, and resetting the stored time restarts the 24-hour wait from this moment.
 /// </summary>
 public void CollectedReward() { 

  if (dayEntered < 0) return;

  if (!PlayerPrefs.HasKey("CollectedDailyReward" + dayEntered.ToString())) {
   PlayerPrefs.SetString("CollectedDailyReward" +dayEntered.ToString(), "day");
   PlayerPrefs.SetString("DailyRewardTut","tut");
   AddDailyReward(dayEntered);
   SetCurrentTime();
   SetFieldState(dayEntered);
   // The index advances only on collection, so an uncollected day keeps its index until
   // CheckDailyMission moves past it and marks it skipped.
   dayEntered++;
   PlayerPrefs.SetInt("dayEntered",(dayEntered));
  }

  
  // Written even when nothing was collected, so the second-session branch in CheckDailyMission
  // does not run again.
  PlayerPrefs.SetString("ShowedDailyRewardForFirstSession","session");

 }
 
 /// <summary>
 /// Decides which day is open from the time since the last collection and sets
 /// upaliDnevneNagradeEkran when the reward screen should appear; the flag stays false on the very
 /// first launch and when less than one full period has passed.
 /// </summary>
 private void CheckDailyMission() {
  System.DateTime currentDate = System.DateTime.Now ;
  // The time is stored as DateTime.ToBinary text; when absent the default is now, so the
  // difference is zero and no period has elapsed.
  long temp = Convert.ToInt64(PlayerPrefs.GetString("OldTimeDailyMission", DateTime.Now.ToBinary().ToString()));
        
  System.DateTime oldDate    = System.DateTime.FromBinary(temp);
        
  
  TimeSpan difference = currentDate.Subtract(oldDate);

  
  
  int diffInHours;
  int minimumTimeForCollecting = 24;
  int maxTime = 48;
  
  diffInHours = (int) difference.TotalHours;

  if (Constants.dnevniBonustest) {
   // In test mode seconds stand in for hours, so one period lasts 24 seconds.
   diffInHours = (int) difference.TotalSeconds;
  }
  
  
  dayEntered = PlayerPrefs.GetInt("dayEntered", -1);
  
  
  Constants.upaliDnevneNagradeEkran = false;
  
  
  
  // First launch only: start at day 0 and start the clock without showing the screen.
  if (!PlayerPrefs.HasKey("SetTimeFirstTime")) {
   PlayerPrefs.SetString("SetTimeFirstTime","time");
   
   PlayerPrefs.SetInt("dayEntered", 0);
   
   dayEntered = PlayerPrefs.GetInt("dayEntered", -1);
   
   
   SetCurrentTime();

   dailyRewardDialog.AllowRewardCollection(false);
   
   
   
  }
  else if (PlayerPrefs.GetInt("Sesija") == 2 && !PlayerPrefs.HasKey("ShowedDailyRewardForFirstSession")) {
   // The screen is shown once in session 2 even if no period has passed; the stored index is reset
   // to 0, while the slider is painted with the local value read above.
   PlayerPrefs.SetString("ShowedDailyRewardForFirstSession", "show");
   PlayerPrefs.SetInt("dayEntered", 0);
   
   SetFieldState(dayEntered);

   Constants.upaliDnevneNagradeEkran = true;

   SetCurrentBalanceOnStart();
      
   dailyRewardDialog.AllowRewardCollection(false);

  }
  else {
   
   // Whole 24-hour periods since the last collection.
   int elapsedPeriods = diffInHours / minimumTimeForCollecting;

   if (elapsedPeriods > 0) {
    
    // Example: stored day 2 (days 0 and 1 collected), last collection 50 hours ago: 50 / 24 = 2
    // periods, so dayEntered becomes 2 + 2 - 1 = 3 and the loop below marks day 2 skipped. With
    // exactly one period the index stays at 2.
    dayEntered = (dayEntered + elapsedPeriods)  - 1;

    for (int i = 0; i < dayEntered; i++) {
     // ako igrac nije ni dan kajlije sakupio poklon setujemo skipp tag
     
     if (!PlayerPrefs.HasKey("CollectedDailyReward" + i.ToString())) {
      PlayerPrefs.SetString("SkippedDay"+i.ToString(), "skipp");
      
     }
     else { 
      Debug.Log("Collected rewards for days: " + i);

     }
    }
    
    
    
    
    PlayerPrefs.SetInt("dayEntered",(dayEntered));
    
    if (elapsedPeriods > 1) {
     // Moving the stored time to exactly one period before now makes the next check count one
     // period, which leaves the index unchanged instead of skipping again.
     TimeSpan period = Constants.dnevniBonustest ? TimeSpan.FromSeconds(minimumTimeForCollecting) : TimeSpan.FromHours(minimumTimeForCollecting);
     PlayerPrefs.SetString("OldTimeDailyMission", currentDate.Subtract(period).ToBinary().ToString());
    }
    
    SetFieldState(dayEntered);


    Constants.upaliDnevneNagradeEkran = true;
    
    
    SetCurrentBalanceOnStart();

    
    // Collection is allowed only when every configured day has passed, the same condition
    // CollectRewardAtTheEndOfDailyBonus checks before paying out.
    if (dayEntered >= rewardList.Length) {
     
     
     dailyRewardDialog.AllowRewardCollection(true);
    }
    else {
     dailyRewardDialog.AllowRewardCollection(false);
    }
    
   }
   else {
    Debug.Log("Time has not passed till the bottom border!" + dayEntered);
    
    
   }


   
  }
  
    
 }
 
 private void SetCurrentTime(){
  
  PlayerPrefs.SetString("OldTimeDailyMission", DateTime.Now.ToBinary().ToString());
 }

 /// <summary>
 /// Pays out the round's running total and restarts at day 0, but only once dayEntered has reached
 /// rewardList.Length; before that it just resets the stored time.
 /// </summary>
 public void CollectRewardAtTheEndOfDailyBonus() {
  
  // nasaobo 7 dana daj mu pare kreni u novi krug i vrati ga na pocetak
  SetCurrentTime();
  
  
  
  
  if (dayEntered >= rewardList.Length) {


   // Case in which we need to sum the number of collected coins or diamonds 
   if (!PlayerPrefs.HasKey("FirstRound")) {
    
    // Setting or deleting "FirstRound" here flips the currency SetDailyRewards uses for the next
    // round: a round started without the key pays its coin total, the following one its diamond
    // total.
    PlayerPrefs.SetString("FirstRound", "first");
    
    int numberOfCollectedCoins   = PlayerPrefs.GetInt("currentNumberOfCollectedCoins", 0);
    coinsController.IncreaseNumberOfCoins(numberOfCollectedCoins);
   }
   else {
    
    PlayerPrefs.DeleteKey("FirstRound");
    
    int numberOfCollectedDiamonds   = PlayerPrefs.GetInt("currentNumberOfCollectedDiamonds", 0);
    coinsController.IncreaseNumberOfDiamonds(numberOfCollectedDiamonds);
    
   }
   
   
   
   PlayerPrefs.SetInt("dayEntered", 0);
   PlayerPrefs.SetInt("currentNumberOfCollectedCoins", 0);
   PlayerPrefs.SetInt("currentNumberOfCollectedDiamonds", 0);

   // Clearing the per-day keys lets SetFieldState show every day as fresh again.
   for (int i = 0; i < rewardList.Length; i++) {
    
    PlayerPrefs.DeleteKey("CollectedDailyReward"   + i.ToString());
    
    PlayerPrefs.DeleteKey("SkippedDay" + i.ToString());
   }
   
   
   
  }
  
 }
 
 /// <summary>
 /// Paints each slider child with its day's reward value and state. A collected key is checked
 /// before a skipped key, and only the child whose index equals day becomes active; a negative day
 /// leaves every child in OtherState.
 /// </summary>
 private void SetFieldState(int day) {
  
  ResetSlider();


  if (day < 0) { 
   return;
  }
  
  
  for (int i = 0; i < slider.childCount; i++) {
   
   // It is Coin
   if (rewardList[i].allCards[0].cardType == CardType.Coin) {
    
    // Only the first card's amount is shown, so a day with several cards shows less than it pays.
    int reward   = rewardList[i].allCards[0].coinNumber;
    slider.GetChild(i).GetComponent<SetFieldsDailyBonus>().SetRewardValue(reward);
   }
   else {
    int reward   = rewardList[i].allCards[0].diamondNumber;
    slider.GetChild(i).GetComponent<SetFieldsDailyBonus>().SetRewardValue(reward);
   }
   
   
   
   // if this day is skipped in that case we cannot collect gift
   
   if (PlayerPrefs.HasKey("CollectedDailyReward" + i)) {
    slider.GetChild(i).GetComponent<SetFieldsDailyBonus>().SetActiveState(DailyBonusFieldState.CompletedState);
   }
   else if (PlayerPrefs.HasKey("SkippedDay"+ i)) {
    slider.GetChild(i).GetComponent<SetFieldsDailyBonus>().SetActiveState(DailyBonusFieldState.SkippedState);
   }
   else if (i == day) {
    slider.GetChild(i).GetComponent<SetFieldsDailyBonus>().SetActiveState(DailyBonusFieldState.ActiveState);
   }
   else {
    slider.GetChild(i).GetComponent<SetFieldsDailyBonus>().SetActiveState(DailyBonusFieldState.OtherState);
   }
   
   
  }
  
  
 }

 private void ResetSlider() {
  
  for (int i = 0; i < slider.childCount; i++) {
   slider.GetChild(i).GetComponent<SetFieldsDailyBonus>().SetActiveState(DailyBonusFieldState.OtherState);
  }
 }

 /// <summary>
 /// Shows the round's running total immediately; both counters get the same value, so Update has
 /// nothing to animate until a new reward raises numberOfWonND.
 /// </summary>
 private void SetCurrentBalanceOnStart() {

  if (Constants.dobijaNovciceDnevneNagrade) {

   int currentNumberOfCoins   = PlayerPrefs.GetInt("currentNumberOfCollectedCoins", 0);
   
   currentlyShownNum = currentNumberOfCoins;
   numberOfWonND     = currentlyShownNum;
   valueText.text    = "+ " + currentNumberOfCoins.ToString();
   
   // Vrati prvobitne boje 
   valueText.GetComponent<Text>().color             = new Color(1f, 0.96f, 0.36f, 1f);
   valueText.GetComponent<NicerOutline>().effectColor = new Color(0.63f, 0.36f, 0.07f, 1f);

  }
  else {

   int currentNumberOfDiamonds   = PlayerPrefs.GetInt("currentNumberOfCollectedDiamonds", 0);

   currentlyShownNum = currentNumberOfDiamonds;
   numberOfWonND     = currentlyShownNum;
   valueText.text    = "+ " + currentNumberOfDiamonds.ToString();

   // Diamond totals get their own text and outline colours, counterparts of the coin colours
   // above.
   valueText.GetComponent<Text>().color = new Color(0.65f, 0.92f, 1f, 1f);
   valueText.GetComponent<NicerOutline>().effectColor = new Color(0.17f, 0.45f, 0.57f, 1f);
   
  }
  
  
  
  
 }
 
 /// <summary>
 /// Adds every card of the given day to the persisted coin or diamond total; raising numberOfWonND
 /// starts the counter animation in Update. Each card also sends an event named like
 /// "daily_bonus_3_collected_coins" to the "Komunikacija" object when it exists.
 /// </summary>
 private void AddDailyReward(int day) {
  

  for (int i = 0; i < rewardList[day].allCards.Length; i++) {
   // Construct number of diamonds or coins
   
   // It is Coin
   if (rewardList[day].allCards[i].cardType == CardType.Coin) {
    
    
    int currentNumberOfCoins   = PlayerPrefs.GetInt("currentNumberOfCollectedCoins", 0);
    currentNumberOfCoins =  currentNumberOfCoins + rewardList[day].allCards[i].coinNumber;
    PlayerPrefs.SetInt("currentNumberOfCollectedCoins",currentNumberOfCoins);
    
    
    numberOfWonND = currentNumberOfCoins;


    // Send analytics to flurry!
    if (GameObject.Find("Komunikacija") != null) {
     // The receiving method is looked up by name at runtime, so a rename on the receiving side
     // must be matched here.
     GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj", 
      "daily_bonus_" + day  + "_collected_coins");
    }
    
   } // It is diamond
   else if (rewardList[day].allCards[i].cardType == CardType.Diamond) {
    
    int currentNumberOfDiamonds   = PlayerPrefs.GetInt("currentNumberOfCollectedDiamonds", 0);
    currentNumberOfDiamonds =  currentNumberOfDiamonds + rewardList[day].allCards[i].diamondNumber;
    PlayerPrefs.SetInt("currentNumberOfCollectedDiamonds",currentNumberOfDiamonds);
    
    numberOfWonND = currentNumberOfDiamonds;

    // Send analytics to flurry!
    if (GameObject.Find("Komunikacija") != null) {
     GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj", 
      "daily_bonus_" + day  + "_collected_diamonds");
    }
    
   }

  }

 }

 /// <summary>
 /// Takes at most one step per frame and at most one every 0.005 seconds, so the count speed
 /// depends on both frame rate and that gap.
 /// </summary>
 private void Update() {
  
  if (currentlyShownNum < numberOfWonND) {
   
   if (Time.time - coinsStep > 0.005f) {
    coinsStep = Time.time;


    if (Constants.dobijaNovciceDnevneNagrade) {

     // Example: a coin target of 7 from 0 shows 2, 4, 6, then 8 clamped to 7; targets of 200 or
     // more count by 5, diamonds by 1.
     if (numberOfWonND < 200) {
      // Steps of 2 or 5 can overshoot the target by one or more, so currentlyShownNum is clamped
      // to numberOfWonND below.
      currentlyShownNum = currentlyShownNum + 2;
     }
     else {
      currentlyShownNum = currentlyShownNum + 5;
     }
    }
    else {
     currentlyShownNum = currentlyShownNum + 1;
    }
    
    if (currentlyShownNum > numberOfWonND) {
     currentlyShownNum = numberOfWonND;
    }
    
    
    
    valueText.text = "+" + currentlyShownNum;
   }
   
  }
  
  
 }


 /// <summary>
 /// The dialog may close only once the counter has reached its target.
 /// </summary>
 public bool AllowedToQuitDialog() {
  
  if (currentlyShownNum == numberOfWonND)
   return true;


  return false;


 }

}
