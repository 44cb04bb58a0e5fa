/*
 * Plays one avatar's animations by writing an integer parameter on an Animator. The value comes
 * from an Inspector-edited list of Animation entries, and each entry also carries a click block, a
 * delayed effect object and a delayed sound. Event methods start fixed entries directly. PlayIdle
 * chooses an idle from mood flags held in static fields of Constants and cycles per-mood counters,
 * so a variant plays every few repeats. When ReturnToIdleWhenNeeded receives an animation's
 * length, it schedules either a mode idle or the Wait coroutine, and Wait calls PlayIdle again.
 * Every coroutine and Invoke is started by name, so the StopCoroutine and CancelInvoke calls
 * throughout can cancel pending steps, above all Wait.
 */
using Malee;
using UnityEngine;
using System.Collections;

public class AnimationsController : MonoBehaviour {

	/// <summary>
	/// One list entry. PlayAnimation takes the entry's position in animation_array, while
	/// number_animation is the value actually written to the Animator. blockClick is copied into
	/// Constants.zabranaKlika when the entry starts, return_to_idle is read by
	/// ReturnToIdleWhenNeeded, and sameAnimationMultipleTimes lets PlayTheAnimation retrigger the
	/// entry while it is already current.
	/// </summary>
	[System.Serializable]
	public class Animation {
		public string name_animation;
		public int number_animation;
		public bool pauseAllSounds;
		public bool has_sound;
		public int number_sound;
		/// <summary>
		/// Seconds that PlayTheRightAnimation hands to PlaySoundWithDelay through the shared
		/// delaying field, used only when has_sound is set.
		/// </summary>
		public float delay_sound;
		public bool turnOnParts;
		/// <summary>
		/// Object that PlaySpecEffectForAnim activates effectDelayTime seconds after the entry
		/// starts; CancelSpecEffects and TurnOffSpecEffects deactivate it.
		/// </summary>
		public GameObject specEffects;
		public float effectDelayTime;
		public bool sameAnimationMultipleTimes = true;
		public bool blockClick = true;
		public bool return_to_idle = true;
	}

	/// <summary>
	/// A non-generic subclass, so Unity can serialize the list and the Reorderable attribute can
	/// draw it in the Inspector.
	/// </summary>
	[System.Serializable]
	public class ElementList : ReorderableArray<Animation> {
	
	}

	/// <summary>
	/// Animator integer parameter used by every SetInteger call here, including the 1000-series
	/// retrigger values and the 2000-series move values.
	/// </summary>
	string animatorVariableName = "AnimationID";

    [Reorderable]
    public ElementList animation_array;

	public Animator avatarAnimator;

	public bool tutorial;
	public bool intro;

	/// <summary>
	/// Last duration passed to ReturnToIdleWhenNeeded or ReturnLengthOfTheAnimationOnly.
	/// </summary>
	float animation_length;

	/// <summary>
	/// Per-mood counters read by PlayIdle, each counting base idles since that mood's last variant.
	/// ResetIdleCounters zeroes all of them except numberIdleEating.
	/// </summary>
	int numberIdleStandard;
	int numberIdlePee;
	int numberIdleHungry;
	int numberIdleTired;
	int numberIdleDirty;
	int numberIdleDirtyTeeth;
	int numberIdleFeelingDown;
	int numberIdleSleep;
	int numberIdleEating;
	/// <summary>
	/// Position in ClickOnHead's four-step cycle. ResetIdleCounters leaves it alone; only
	/// ClickOnHead wrapping to 0 and ResetNumberTimesHitWhenMissingCharacter clear it.
	/// </summary>
	int numberTimesHit;
	/// <summary>
	/// 0 until the first ClickedOnSwing, and cleared only by EndedSwinging, so every later click
	/// plays the alternate swing entry.
	/// </summary>
	int swingingCounter;
	int numberIdleListening;

	/// <summary>
	/// Index of the entry last requested. It starts at 0, so a first PlayAnimation(0) is treated as
	/// a repeat of the current entry.
	/// </summary>
	int currentAnimation;

	bool blockListening;
	bool blockListeningWhilePetting;
	bool goingBackToIdle;

	/// <summary>
	/// Set just before PlaySoundWithDelay starts; that coroutine reads it synchronously at its
	/// first yield and zeroes it after the wait.
	/// </summary>
	float delaying;

	public GameObject objectForListening;
	public GameObject All3D;

	/// <summary>
	/// Time.time taken in StartedPetting; EndedPetting and EndedPettingAfter8Sec subtract it to get
	/// how long petting lasted.
	/// </summary>
	float pettingTime;

	/// <summary>
	/// Counts chewing starts from 0 to 2; at 2 StartdChewing schedules StopedChewing, which sets it
	/// back to 0.
	/// </summary>
	int chewingCounter;

	/// <summary>
	/// -1 means PlayTheRightAnimation has not applied any entry yet.
	/// </summary>
	int lastPlayedAnim = -1;

	/// <summary>
	/// Limits the ChangeClothes sounds to once per 1.9 s window, and AllowChangeClothesSound
	/// re-arms it.
	/// </summary>
	bool allowChangeClothesSound = true;

	/// <summary>
	/// Clears two Constants flags and schedules the first idle half a second later. While the
	/// avatar sleeps or a dialog or full-screen view is open, it only makes sure no DelayAnimating
	/// is pending.
	/// </summary>
	void Start() {

		Constants.zabranaKlika = false;

		Constants.aktivnaPranjeZubaSoba = false;

		if (!Constants.spavaAvatar && !Constants.dialogActive && !Constants.fullScreenActive) {
			StopCoroutine("DelayAnimating");
			StartCoroutine("DelayAnimating");
		} else {
			StopCoroutine("DelayAnimating");
		}
	}
	/// <summary>
	/// The 0.5 s wait defers the first PlayIdle past startup; the empty tag matches none of
	/// PlayIdle's special cases.
	/// </summary>
	IEnumerator DelayAnimating() {
		yield return new WaitForSeconds(0.5f);
		PlayIdle ("");
	}
	/// <summary>
	/// Receives the length of the animation now playing and decides what follows it. Any pending
	/// Wait is cancelled first, so each call replaces the previous schedule. Mode flags are checked
	/// in a fixed order (swinging, eating, dress-up, intro), and the first one set starts its own
	/// delayed idle coroutine. With none set, the current entry's return_to_idle decides whether
	/// Wait runs.
	/// </summary>
	public void ReturnToIdleWhenNeeded(float animDuration) {
		Debug.Log ("Return to idle when needed: "+Constants.dressUpSobaAktivna);
		animation_length = animDuration;
		StopCoroutine ("Wait");

		// Read from currentAnimation, so this must be called while the entry whose length is
		// passed is still current.
		goingBackToIdle = animation_array [currentAnimation].return_to_idle;

		if (Constants.poceloLjuljanje) {
			StopCoroutine ("PlayIdleSwinging");
			StartCoroutine ("PlayIdleSwinging", animDuration);
		} else if (Constants.poceoIdleZaJedenje) {
			StopCoroutine ("PlayIdleEating");
			StartCoroutine ("PlayIdleEating", animDuration);
		} else if(Constants.dressUpSobaAktivna) {
			StopCoroutine ("PlayIdleDressUp");
			StartCoroutine ("PlayIdleDressUp", animDuration);
		} else if (Constants.introAnimationStart) {
			StopCoroutine ("PlayIdleIntro");
			StartCoroutine ("PlayIdleIntro", animDuration);
		} else if (goingBackToIdle) {
			// When return_to_idle is false, nothing is scheduled and the avatar stays on this
			// entry until another call changes it.
			StartCoroutine ("Wait", animDuration);
			goingBackToIdle = false;
		}
	}
	/// <summary>
	/// Each PlayIdle* coroutine waits the given time and then starts a fixed entry through
	/// PlayAnimation, so the usual retrigger and click-block rules still apply.
	/// </summary>
	IEnumerator PlayIdleIntro(float time) {
		yield return new WaitForSeconds (time);
		PlayAnimation (68);
	}
	IEnumerator PlayIdleEating(float time) {
		yield return new WaitForSeconds (time);
		PlayAnimation (23);
		SoundController.soundController.PlaySound (21);
	}
	IEnumerator PlayIdleDressUp(float time) {
		yield return new WaitForSeconds (time);
		PlayAnimation (66);
		SoundController.soundController.PlaySoundWithDelayFunction (21, 0.2f);
	}
	IEnumerator PlayIdleSwinging(float time) {
		yield return new WaitForSeconds (time);
		PlayAnimation (24);
		SoundController.soundController.PlaySoundWithDelayFunction (21, 0.2f);
	}
	IEnumerator PlayIdleStandard(float time) {
	
		yield return new WaitForSeconds (time);
		PlayAnimation (12);
		SoundController.soundController.PlaySoundWithDelayFunction (21, 0.2f);
	}
	IEnumerator PlayIdleShowering(float time) {

		yield return new WaitForSeconds (time);
		PlayAnimation (43);
	}
	/// <summary>
	/// Records the duration without scheduling any return to idle, unlike ReturnToIdleWhenNeeded.
	/// </summary>
	public void ReturnLengthOfTheAnimationOnly(float animDuration) {
		Debug.Log ("VratiSamoDuzinuAnimacije: "+animDuration);
		animation_length = animDuration;
	}
		
	/// <summary>
	/// anim is an index into animation_array, not an Animator value. Each call starts its own
	/// PlayTheAnimation, and no call here stops one.
	/// </summary>
	public void PlayAnimation(int anim) {

		Debug.Log ("Pustam animaciju  "+anim);
		StartCoroutine ("PlayTheAnimation", anim);
	}
	/// <summary>
	/// Applies an entry in two stages. If it repeats the current entry and that entry allows
	/// repeats (outside dress-up), a transient 1000-series value is written first, so the Animator
	/// sees a change before the real value returns. After a 0.03 s wait the entry itself is
	/// applied.
	/// </summary>
	IEnumerator PlayTheAnimation(int anim) {
		
		// Cancels a still-pending sound delay from the previous entry before the new one can start
		// its own.
		StopCoroutine ("PlaySoundWithDelay");

		if (anim == currentAnimation) {
			Debug.Log ("********************* "+currentAnimation+" : "+animation_array [currentAnimation].sameAnimationMultipleTimes);
			if (animation_array [currentAnimation].sameAnimationMultipleTimes && !Constants.dressUpSobaAktivna) {

				// Only the last SetInteger before the yield below stands. For example, with
				// swinging and sleeping both set, 1001 is written and then replaced by 1009.
				if (Constants.poceloLjuljanje) {
					avatarAnimator.SetInteger (animatorVariableName, 1001);
				}	
				if (Constants.spavaAvatar) {
					avatarAnimator.SetInteger (animatorVariableName, 1009);
				} else {
					if (Constants.poceoIdleZaJedenje) {
						avatarAnimator.SetInteger (animatorVariableName, 1002);
					}
					// Every mood branch excludes swinging and eating, so the 1001 or 1002 written
					// above survives in those modes; with uKuciciJe set, most moods use 1006
					// instead.
					if (Constants.gladanJe && !Constants.poceloLjuljanje && !Constants.poceoIdleZaJedenje && !Constants.piskiMuSe) {
						if (Constants.uKuciciJe) {
							avatarAnimator.SetInteger (animatorVariableName, 1006);
						} else {
							avatarAnimator.SetInteger (animatorVariableName, 1003);
						}						
					} else if (Constants.piskiMuSe && !Constants.poceloLjuljanje && !Constants.poceoIdleZaJedenje) {
						if (Constants.uKuciciJe) {
							avatarAnimator.SetInteger (animatorVariableName, 1006);
						} else {
							avatarAnimator.SetInteger (animatorVariableName, 1004);
						}	
						
					} else if (Constants.smorenJe && !Constants.poceloLjuljanje && !Constants.poceoIdleZaJedenje) {
						if (Constants.uKuciciJe) {
							avatarAnimator.SetInteger (animatorVariableName, 1006);
						} else {
							avatarAnimator.SetInteger (animatorVariableName, 1005);
						}	
					} else if (Constants.srecanJe && !Constants.poceoIdleZaJedenje && !Constants.poceloLjuljanje) {
						
						if (Constants.uKuciciJe) {
							avatarAnimator.SetInteger (animatorVariableName, 1006);
						} else {
							avatarAnimator.SetInteger (animatorVariableName, 1000);
						}	
					} else if (Constants.umoranJe && !Constants.poceoIdleZaJedenje && !Constants.poceloLjuljanje) {

						if (Constants.uKuciciJe) {
							avatarAnimator.SetInteger (animatorVariableName, 1008);
						} else if (!Constants.uKuciciJe && !Constants.piskiMuSe){
							avatarAnimator.SetInteger (animatorVariableName, 1007);
						}	

					} else if (!Constants.poceoIdleZaJedenje && !Constants.poceloLjuljanje && !Constants.uKuciciJe && !Constants.umoranJe && !Constants.gladanJe && !Constants.piskiMuSe && !Constants.smorenJe) {
						// Fallback when no mood flag applies; it writes the same 1000 used by
						// srecanJe outside.
						avatarAnimator.SetInteger (animatorVariableName, 1000);
						Debug.Log ("Pogresna animacija ovde!");
					}
				}

				// Tutorial instances replace the value with the tired pair whenever
				// Constants.tutorial and umoranJe are both set, whatever the branches above wrote.
				if (tutorial) {
					if (Constants.tutorial && !Constants.uKuciciJe && Constants.umoranJe) {
						avatarAnimator.SetInteger (animatorVariableName, 1007);
					} else if (Constants.tutorial && Constants.uKuciciJe && Constants.umoranJe) {
						avatarAnimator.SetInteger (animatorVariableName, 1008);
					}
				}

				// Waiting to the end of the frame plus a tiny delay puts the transient value and
				// the real value in different frames, so the Animator sees both.
				yield return new WaitForEndOfFrame ();
				yield return new WaitForSeconds (0.001f);
			}
		}

		// Set before the 0.03 s wait, so a PlayAnimation call arriving in that window compares
		// against this index. Overlapping calls each apply their entry, and the later call
		// finishes last.
		currentAnimation = anim;

		yield return new WaitForSeconds (0.03f);

		PlayTheRightAnimation (anim);

	}
	/// <summary>
	/// Writes the entry's Animator value and copies its blockClick into the global click block,
	/// which either sets or clears it. It records lastPlayedAnim and starts the delayed effect and
	/// sound steps the entry asks for.
	/// </summary>
	void PlayTheRightAnimation(int anim) {
			
		Constants.zabranaKlika = animation_array [anim].blockClick;
		avatarAnimator.SetInteger (animatorVariableName, animation_array [anim].number_animation);
		lastPlayedAnim = anim;

		if (animation_array [anim].specEffects != null) {
			StopCoroutine ("PlaySpecEffectForAnim");
			// PlaySpecEffectForAnim reads currentAnimation when its delay ends, so it activates
			// the effect of whichever entry is current at that moment.
			StartCoroutine ("PlaySpecEffectForAnim", animation_array [anim].effectDelayTime);
		}

		if (animation_array [anim].has_sound) {
			delaying = animation_array [anim].delay_sound;
			StartCoroutine ("PlaySoundWithDelay",animation_array [anim].number_sound);
		}
		
	}

	/// <summary>
	/// The default way back to idle, started only by ReturnToIdleWhenNeeded. Nearly every event
	/// method stops it by name so that an event is not cut short by a stale idle.
	/// </summary>
	IEnumerator Wait(float duzina) {
		yield return new WaitForSeconds (duzina);
		Debug.Log ("*********** ceka ******  "+duzina);
		// Clearing the click block before PlayIdle lets the idle entry's own blockClick decide the
		// new state.
		Constants.zabranaKlika = false;
		PlayIdle ("Wait");
	}	
	/// <summary>
	/// Returns the last applied index, or -1 before any entry has been applied.
	/// </summary>
	public int LastPlayedAnim() {

		if (lastPlayedAnim != -1) {
			return lastPlayedAnim;
		}
			
		return -1;
	}
	/// <summary>
	/// Deactivates the effect object of every entry that has one, not only the current one.
	/// </summary>
	public void TurnOffSpecEffects() {

		for (int i = 0; i < animation_array.Length; i++) {
			if (animation_array [i].specEffects != null) {
				animation_array [i].specEffects.SetActive (false);
			}
		}
	}
	/// <summary>
	/// Stops a pending activation and hides only the current entry's effect.
	/// </summary>
	public void CancelSpecEffects() {
		StopCoroutine ("PlaySpecEffectForAnim");
		if (animation_array [currentAnimation].specEffects != null) {
			animation_array [currentAnimation].specEffects.SetActive (false);
		}
	}
	IEnumerator PlaySpecEffectForAnim(float time) {
		yield return new WaitForSeconds(time);
		if (animation_array [currentAnimation].specEffects != null) {
			animation_array [currentAnimation].specEffects.SetActive (true);
		}
	}
	/// <summary>
	/// Zeroes the mood counters, so the next PlayIdle in any mood starts from its base idle unless
	/// a from tag presets a counter.
	/// </summary>
	void ResetIdleCounters () {

		numberIdleListening = 0;
		numberIdleHungry = 0;
		numberIdlePee = 0;
		numberIdleDirty = 0;
		numberIdleDirtyTeeth = 0;
		numberIdleStandard = 0;
		numberIdleTired = 0;
		numberIdleFeelingDown = 0;
		numberIdleSleep = 0;
	}
	/// <summary>
	/// Sets blockListening and cancels the pending idle and sound delay. A nonzero arg also cancels
	/// any Wait again 0.05 s later, which catches one started by a ReturnToIdleWhenNeeded call in
	/// that window.
	/// </summary>
	public void PauseWaiting(int arg) {
		blockListening = true;
		StopCoroutine ("Wait");
		StopCoroutine ("PlaySoundWithDelay");

		if (arg != 0) {
			StartCoroutine ("PauseWaitingAnimations");
		} 
	}
	IEnumerator PauseWaitingAnimations() {
		yield return new WaitForSeconds (0.05f);
		StopCoroutine ("Wait");
	}
	/// <summary>
	/// Waits the entry's delay_sound seconds, then zeroes delaying; PlayTheAnimation and
	/// PauseWaiting cancel it by name.
	/// </summary>
	IEnumerator PlaySoundWithDelay(int zvuk) {

		yield return new WaitForSeconds (delaying);
		delaying = 0;
	}
	/// <summary>
	/// Cancels the delayed steps scheduled by Zagrize, Zvace and Proguta, so none of them can fire
	/// after a room change or a new event.
	/// </summary>
	void StopTheCoroutinesForAnimations() {
		CancelInvoke ("Zvace2");
		CancelInvoke ("Zagrize2");
		CancelInvoke ("Proguta2");
		StopCoroutine ("IdleBedroom");
	}
	/// <summary>
	/// Chooses and starts the next idle. Tags in from first adjust counters. Then the first
	/// matching mood branch plays its base idle or, once its counter reaches the limit, a variant.
	/// Most branches cancel Wait before PlayAnimation, and ReturnToIdleWhenNeeded then reschedules
	/// it from the new entry's length.
	/// </summary>
	public void PlayIdle(string from) {
		Debug.Log ("PustiIdle zove idle iz: " + from);

		// "promenaSobe" and "pratiTanjire" reset counters. The other three tags preset a counter
		// to 2, so that mood's variant plays on this very call.
		if (from == "promenaSobe") {
			ResetIdleCounters ();
			StopTheCoroutinesForAnimations ();
		}
		if (from == "galdanjeTUT") {
			numberIdleHungry = 2;
		}
		if (from == "PrljaviZubi") {
			numberIdleDirtyTeeth = 2;
		}
		if (from == "UmoranAvatar") {
			numberIdleTired = 2;
		}

		// "pratiTanjire" only cancels and resets; it plays nothing and leaves Wait running.
		if (from == "pratiTanjire") {
			StopTheCoroutinesForAnimations ();
			ResetIdleCounters ();
		} else {
			// Only the first matching branch runs, so piskiMuSe outranks gladanJe, and spavaAvatar
			// blocks both.
			if (Constants.piskiMuSe && !Constants.spavaAvatar) {

				if (!tutorial && !intro) {
					MusicController._instance.SetMusicForCurrentMood ();
				} 

				numberIdleStandard = 0;

				if (Constants.uKuciciJe) {
					StopCoroutine ("Wait"); 
					PlayAnimation (29);
				} else {

					// Counts 0 and 1 play entry 16 and increment, and 2 plays 17 and wraps, so two
					// base idles precede each variant. The sound plays only when the count is 0.
					if (numberIdlePee == 2) {
						StopCoroutine ("Wait");
						PlayAnimation (17);
						numberIdlePee = 0;
					} else {
						StopCoroutine ("Wait"); 
						if (numberIdlePee == 0) {
							// Range(0, 100) returns 0 to 99, so values below 50 split evenly
							// between the two sounds.
							int soundPlay = Random.Range (0, 100);
							if (soundPlay < 50) {
								SoundController.soundController.PlaySoundWithDelayFunction (26, 0.2f);
							} else {
								SoundController.soundController.PlaySoundWithDelayFunction (27, 0.2f);
							}

						}
						PlayAnimation (16);
						numberIdlePee++;
					}
				}

				} else if (Constants.gladanJe && !Constants.spavaAvatar) {
				
				if (!tutorial && !intro) {
					MusicController._instance.SetMusicForCurrentMood ();
				} 

				numberIdleStandard = 0;
				if (Constants.uKuciciJe) {
					StopCoroutine ("Wait"); 
					PlayAnimation (29);
				} else {
					// Four-step cycle: counts 0 and 1 play entry 20, count 2 plays 21 with one of
					// three timed sound sets, and count 3 plays 22 and wraps to 0.
					if (numberIdleHungry == 2) {
						StopCoroutine ("Wait");
						SoundController.soundController.PlaySoundWithDelayFunction (103, 0.1f);

						// Below 33, 33 to 65 and 66 to 99 give shares of 33, 33 and 34 percent.
						int o = Random.Range (0, 100);
						if (o < 33) {
							SoundController.soundController.PlaySoundWithDelayFunction (31, 1f);
							SoundController.soundController.PlaySoundWithDelayFunction (21, 1.5f);
							SoundController.soundController.PlaySoundWithDelayFunction (32, 3.2f);
						} else if (o < 66) {
							SoundController.soundController.PlaySoundWithDelayFunction (33, 1f);
							SoundController.soundController.PlaySoundWithDelayFunction (21, 1.5f);
							SoundController.soundController.PlaySoundWithDelayFunction (34, 3.2f);
						} else {
							SoundController.soundController.PlaySoundWithDelayFunction (31, 0.3f);
							SoundController.soundController.PlaySoundWithDelayFunction (21, 1.5f);
							SoundController.soundController.PlaySoundWithDelayFunction (35, 3.2f);
						}

						PlayAnimation (21);
						numberIdleHungry++;
					}
					else if (numberIdleHungry == 3) {
						StopCoroutine ("Wait");
						SoundController.soundController.PlaySoundWithDelayFunction (36, 0.2f);
						PlayAnimation (22);
						numberIdleHungry = 0;
					} else {
						StopCoroutine ("Wait"); 
						SoundController.soundController.PlaySoundWithDelayFunction (30, 2.1f);
						PlayAnimation (20);
						numberIdleHungry++;
					}
				}

				} else if (Constants.spavaAvatar) { //SPAVA

				numberIdleStandard = 0;
				// Counts 0 and 1 play entry 41 and restart the loop sounds. At count 2, sound 72
				// is stopped, entry 42 plays once and the count wraps.
				if (numberIdleSleep == 2) { 
					StopCoroutine ("Wait");
					SoundController.soundController.StopOneSound (72);
					PlayAnimation (42);
					SoundController.soundController.PlaySound (73);
					numberIdleSleep = 0;
				} else {
					StopCoroutine ("Wait"); 
					SoundController.soundController.PlaySoundWithDelayFunction (72, 0.2f);
					SoundController.soundController.PlayLoop (111);
					PlayAnimation (41);
					numberIdleSleep++;
				}

				} else if (Constants.prljaviZubi) {

             
                numberIdleStandard = 0;
				// Same three-step cycle: entry 0 twice, then 51.
				if (numberIdleDirtyTeeth == 2) {
					StopCoroutine ("Wait");
					PlayAnimation (51);
					numberIdleDirtyTeeth = 0;
				} else {
					StopCoroutine ("Wait"); 
					PlayAnimation (0);
					numberIdleDirtyTeeth++;
				}

				} else if (Constants.uKuciciJe && !Constants.umoranJe) {
				// Reached only when none of piskiMuSe, gladanJe, spavaAvatar or prljaviZubi
				// applies; umoranJe is excluded so that the branch below handles it.
				numberIdleStandard = 0;
				StopCoroutine ("Wait"); 
				PlayAnimation (29);
			} else if (Constants.umoranJe) {

				if (!tutorial && !intro) {
					MusicController._instance.SetMusicForCurrentMood ();
				} 

				numberIdleStandard = 0;

				// Both places share numberIdleTired: counts 0 and 1 play 26 with uKuciciJe set or
				// 25 without, and count 2 plays 64 or 63 and wraps.
				if (Constants.uKuciciJe) {
					if (numberIdleTired == 2) { 
						StopCoroutine ("Wait");

						int soundChose2 = UnityEngine.Random.Range (0, 100);
						if (soundChose2 < 50) {
							SoundController.soundController.PlaySoundWithDelayFunction (37, 0.2f);
						} else {
							SoundController.soundController.PlaySoundWithDelayFunction (38, 0.2f);
						}

						PlayAnimation (64);
						numberIdleTired = 0;
					} else {
						StopCoroutine ("Wait");

						int soundChose1 = UnityEngine.Random.Range (0, 100);
						// Quarters of 0 to 99 pick one of four sounds, 25 percent each.
						if (soundChose1 < 25) {
							SoundController.soundController.PlaySoundWithDelayFunction (39, 0.2f);
						} else if (soundChose1 < 50) {
							SoundController.soundController.PlaySoundWithDelayFunction (40, 0.2f);
						} else if (soundChose1 < 75) {
							SoundController.soundController.PlaySoundWithDelayFunction (41, 0.2f);
						} else {
							SoundController.soundController.PlaySoundWithDelayFunction (42, 0.2f);
						}

						PlayAnimation (26);
						numberIdleTired++;
					}
				} else {
					if (numberIdleTired == 2) { 
						StopCoroutine ("Wait");

						int soundChose3 = UnityEngine.Random.Range (0, 100);
						if (soundChose3 < 33) {
							SoundController.soundController.PlaySoundWithDelayFunction (40, 0.2f);
						} else if (soundChose3 < 66) {
							SoundController.soundController.PlaySoundWithDelayFunction (41, 0.2f);
						} else {
							SoundController.soundController.PlaySoundWithDelayFunction (42, 0.2f);
						}

						PlayAnimation (63);
						numberIdleTired = 0;

					} else {
						StopCoroutine ("Wait");

						int soundChose4 = UnityEngine.Random.Range (0, 100);
						if (soundChose4 < 50) {
							SoundController.soundController.PlaySoundWithDelayFunction (37, 0.2f);
						} else {
							SoundController.soundController.PlaySoundWithDelayFunction (38, 0.2f);
						}

						PlayAnimation (25);
						numberIdleTired++;
					}
				}

				} else  if (Constants.smorenJe) {
				if (!tutorial && !intro) {
					MusicController._instance.SetMusicForCurrentMood ();
				} 
				// With uKuciciJe set, this branch neither advances numberIdleFeelingDown nor
				// zeroes numberIdleStandard.
				if (Constants.uKuciciJe) {
					StopCoroutine ("Wait"); 
					PlayAnimation (29);
				} else {

					numberIdleStandard = 0;

					if (numberIdleFeelingDown == 2) { 
						StopCoroutine ("Wait");
						SoundController.soundController.PlaySound (29);
						PlayAnimation (19);
						numberIdleFeelingDown = 0;
					} else {
						StopCoroutine ("Wait"); 
						SoundController.soundController.PlaySound (28);
						PlayAnimation (18);
						numberIdleFeelingDown++;
					}
				}

				} else {  //StandardIdle

				if (!tutorial && !intro) {
					MusicController._instance.SetMusicForCurrentMood ();
				} 

				// Counts 0 and 1 play entry 12. The third call picks a random extended idle, or
				// plays 12 again while poceoIdleZaTusiranje or poceoDressUp is set, and the count
				// wraps to 0 either way.
				if (numberIdleStandard == 2) { 
					numberIdleStandard = 0;
					StopCoroutine ("Wait");

					if (!Constants.poceoIdleZaTusiranje && !Constants.poceoDressUp) {

						if (Constants.prljavJe) {

							// Integer Random.Range excludes its upper bound, so Range(0, 2) gives
							// 0 or 1 and Range(0, 3) gives 0 to 2.
							switch (UnityEngine.Random.Range (0, 2)) {
							case 0:
								SoundController.soundController.PlaySoundWithDelayFunction (82, 0.5f);
								PlayAnimation (45);
								break;
							case 1:
								PlayAnimation (51);
								break;
							}
						} else {
							switch (UnityEngine.Random.Range (0, 3)) {
							case 0:
								PlayAnimation (13);
								SoundController.soundController.PlaySound (22);
								break;
							case 1:
								PlayAnimation (14);
								SoundController.soundController.PlaySound (23);
								break;
							case 2:
								PlayAnimation (15);
								int soundChose = UnityEngine.Random.Range (0, 100);
								if (soundChose < 50) {
									SoundController.soundController.PlaySound (24);
								} else {
									SoundController.soundController.PlaySound (25);
								}
								break;
							}
						}
					} else {
						PlayAnimation (12);
						SoundController.soundController.PlaySound (21);

					}
				}  else {
					StopCoroutine ("Wait");
					PlayAnimation (12);
					numberIdleStandard++;
					SoundController.soundController.PlaySound (21);

				}

				}
		}
	}
	/// <summary>
	/// Writes the raw Animator value without going through animation_array, so no click block,
	/// sound, effect or currentAnimation change follows.
	/// </summary>
	public void PlayAnimForFingerFollow(int arg) {

		avatarAnimator.SetInteger(animatorVariableName, arg);

	}

	/// <summary>
	/// The follow methods set float parameters that stay independent of the integer animation
	/// parameter.
	/// </summary>
	public void FollowFingerHor(float arg) {

		avatarAnimator.SetFloat("PomeranjeGlaveX", arg);
	}
	public void FollowFingerVer(float arg) {

		avatarAnimator.SetFloat("PomeranjeGlaveY", arg);
	}

	/// <summary>
	/// Cycles numberTimesHit 0 to 1 to 2 to 3 and back to 0, playing entries 32, 33, 34 and 35 in
	/// turn, each with its own random sound mix. Counters and delayed food steps are cleared first.
	/// </summary>
	public void ClickOnHead() {
		StopTheCoroutinesForAnimations ();
		ResetIdleCounters ();

		if (numberTimesHit == 1) {

			StopCoroutine ("Wait");

			int soundChose2 = UnityEngine.Random.Range (0, 100);
			if (soundChose2 < 33) {
				SoundController.soundController.PlaySound (98);
			} else if (soundChose2 < 66) {
				SoundController.soundController.PlaySound (99);
			} else {
				SoundController.soundController.PlaySound (100);
			}
				

			SoundController.soundController.PlaySoundWithDelayFunction (52, 0.2f);
			PlayAnimation (33);
			numberTimesHit++;
		} else if (numberTimesHit == 2) {
			

			StopCoroutine ("Wait");

			SoundController.soundController.PlaySound (100);
			SoundController.soundController.PlaySoundWithDelayFunction (106, 0.2f);

			int soundChose = UnityEngine.Random.Range (0, 100);
			if (soundChose < 33) {
				SoundController.soundController.PlaySoundWithDelayFunction (53, 0.2f);
			} else if (soundChose < 66) {
				SoundController.soundController.PlaySoundWithDelayFunction (54, 0.2f);
			} else {
				SoundController.soundController.PlaySoundWithDelayFunction (55, 0.2f);
			}

			SoundController.soundController.PlaySoundWithDelayFunction (103, 2.6f);
			PlayAnimation (34);

			numberTimesHit++;
		} else if (numberTimesHit == 3) {

			StopCoroutine ("Wait");

			SoundController.soundController.PlaySoundWithDelayFunction (98, 0.2f);

			int soundChose3 = UnityEngine.Random.Range (0, 100);
			if (soundChose3 < 25) {
				SoundController.soundController.PlaySoundWithDelayFunction (56, 0.6f);
			} else if (soundChose3 < 50) {
				SoundController.soundController.PlaySoundWithDelayFunction (57, 0.6f);
			} else if (soundChose3 < 75) {
				SoundController.soundController.PlaySoundWithDelayFunction (58, 0.6f);
			} else {
				SoundController.soundController.PlaySoundWithDelayFunction (59, 0.6f);
			}

			PlayAnimation (35);
			numberTimesHit = 0;
		} else {
			StopCoroutine ("Wait");

			int soundChose4 = UnityEngine.Random.Range (0, 100);
			if (soundChose4 < 33) {
				SoundController.soundController.PlaySound (98);
			} else if (soundChose4 < 66) {
				SoundController.soundController.PlaySound (99);
			} else {
				SoundController.soundController.PlaySound (100);
			}

			SoundController.soundController.PlaySoundWithDelayFunction (55, 0.1f);
			SoundController.soundController.PlaySoundWithDelayFunction (108, 0.2f);
			PlayAnimation (32);
			numberTimesHit++;
		}


		// The event name goes out by SendMessage only when an object with that name exists in the
		// scene.
		if (GameObject.Find("Komunikacija") != null) {

			GameObject.Find("Komunikacija").SendMessage ("LogujFlurryDogadjaj", "tap_head");
		}
	}

	public void ResetNumberTimesHitWhenMissingCharacter() {
		numberTimesHit = 0;
	}

	/// <summary>
	/// Half the calls play entry 49 with two sounds, and the other half play 50 with one.
	/// </summary>
	public void TouchedFrontPaws() {
		ResetIdleCounters ();
		StopCoroutine ("Wait");

		int soundChose = UnityEngine.Random.Range (0, 100);
		if (soundChose < 50) {
			SoundController.soundController.PlaySoundWithDelayFunction (65,0.2f);
			SoundController.soundController.PlaySoundWithDelayFunction (97,0.2f);
			PlayAnimation (49); //sta se trgas
		} else {
			SoundController.soundController.PlaySoundWithDelayFunction (66,0.2f); //lajanje
			PlayAnimation (50); //laje na prednje noge
		}

		if (GameObject.Find("Komunikacija") != null) {
			GameObject.Find("Komunikacija").SendMessage ("LogujFlurryDogadjaj", "tap_legs");
		}
	}

	/// <summary>
	/// Same cleanup as EndedPetting, but it plays no idle and reports no missions.
	/// </summary>
	public void EndedPettingLevelUp() {

		StopCoroutine ("Wait");
		CancelInvoke ("PustiMazenjeEx1");
		StopCoroutine ("MazenjeExtended1");
		ResetIdleCounters ();
		blockListeningWhilePetting = false;

	}

	/// <summary>
	/// Cleans up petting, returns to idle and reports missions. StartedPetting must have set
	/// pettingTime first, or the elapsed time is measured from a stale value.
	/// </summary>
	public void EndedPetting() {

		StopCoroutine ("Wait");
		CancelInvoke ("PustiMazenjeEx1");
		StopCoroutine ("MazenjeExtended1");
		ResetIdleCounters ();
		PlayIdle ("PrekinuoMazenje");
		blockListeningWhilePetting = false;

		// Both thresholds are tested separately. After 12 s both duration missions are reported,
		// after 7 s only the 5-second one, and the two count missions are reported every time.
		if (Time.time - pettingTime > 10) {
			if (MissionsMainController.missionControl != null) {
				MissionsMainController.missionControl.MissionCompleted (MissionsMainController.missionName.Mission6_Cuddle_with_your_pet_for_10_seconds, 1, 0);
			}
		}
		if (Time.time - pettingTime > 5) {

			if (MissionsMainController.missionControl != null) {
				MissionsMainController.missionControl.MissionCompleted (MissionsMainController.missionName.Mission15_Cuddle_with_your_pet_for_5_seconds, 1, 0);
			}
		}

		if (MissionsMainController.missionControl != null) {
			MissionsMainController.missionControl.MissionCompleted (MissionsMainController.missionName.Mission37_Pet_your_little_monster_5_times_today, 1, 0);
			MissionsMainController.missionControl.MissionCompleted (MissionsMainController.missionName.Mission44_Cuddle_your_pet_10_times_today, 1, 0);


		}
	}

	public void EndedSwinging() {
		swingingCounter = 0;
	}

	public void ResetIdleCountersALL() {
		ResetIdleCounters ();
	}

	/// <summary>
	/// Cancels every pending eating step, including a PlayIdleEating scheduled by
	/// ReturnToIdleWhenNeeded, without starting a new animation.
	/// </summary>
	public void EndedEating() {
		StopTheCoroutinesForAnimations ();
		StopCoroutine ("Wait");
		ResetIdleCounters ();
		StopCoroutine ("PlayIdleEating");
		CancelInvoke ("LookingAtFood");


	}

	/// <summary>
	/// Tutorial instances always take the entry 39 path. Otherwise a 50/50 roll sets
	/// Constants.piski and picks either the long entry 53 sequence, whose five timed sounds end at
	/// 8.5 s and which clears uToaleteJe after 10 s, or the entry 39 path.
	/// </summary>
	public void GoingToPee() {
		StopTheCoroutinesForAnimations ();
		StopCoroutine ("Wait");

		//tutorial
		if (tutorial) {

			SoundController.soundController.PlaySoundWithDelayFunction (93,1.1f);
			PlayAnimation (39); 
			// EndedPeeing runs after 5.395 s and plays entry 40.
			Invoke ("EndedPeeing",5.395f);

		//normal game
		} else {

			int soundplay2 = Random.Range (0, 100);


			if (soundplay2 < 50) { //50 posto sanse peska u kuce

				Constants.piski = false;
				SoundController.soundController.PlaySoundWithDelayFunction (86,2f);
				SoundController.soundController.PlaySoundWithDelayFunction (87,4f);
				SoundController.soundController.PlaySoundWithDelayFunction (103,4.6f);
				SoundController.soundController.PlaySoundWithDelayFunction (91,5.5f);
				SoundController.soundController.PlaySoundWithDelayFunction (88,8.5f);


				PlayAnimation (53);
				Invoke ("FinishedToilet",10f);

			} else { //50 posto sanse klasika
				Constants.piski = true;
				SoundController.soundController.PlaySoundWithDelayFunction (93,1.1f);
				PlayAnimation (39); 
				Invoke ("EndedPeeing",5.395f);
			}
		}
	}

	void FinishedToilet() {

		Constants.uToaleteJe = false;
	}

	public void EndedPeeing() {
		StopTheCoroutinesForAnimations ();
		StopCoroutine ("Wait");
		ResetIdleCounters ();

		SoundController.soundController.PlaySoundWithDelayFunction (94,0.4f);
		PlayAnimation (40); 


	}

	/// <summary>
	/// Starts entry 62 after cancelling food steps and Wait; EndedPuttingSoap returns to idle
	/// through PlayIdle.
	/// </summary>
	public void StartedPuttingSoap() {
		StopTheCoroutinesForAnimations ();
		StopCoroutine ("Wait");
		PlayAnimation (62); 

	}

	public void EndedPuttingSoap() {
		StopCoroutine ("Wait");
		ResetIdleCounters ();
		PlayIdle ("PrekinuoSapunjanje");
	}

	/// <summary>
	/// StartedShowering and EndedShowering play entries 43 and 44; only the ending resets counters
	/// and adds a sound.
	/// </summary>
	public void StartedShowering() {
		StopTheCoroutinesForAnimations ();
		StopCoroutine ("Wait");
		PlayAnimation (43); 
	}

	public void EndedShowering() {
		StopCoroutine ("Wait");
		ResetIdleCounters ();
		SoundController.soundController.PlaySoundWithDelayFunction (107,0.6f);
		PlayAnimation (44); 
	}

	/// <summary>
	/// Records pettingTime for the duration checks and plays entry 30 with one of two sounds.
	/// </summary>
	public void StartedPetting() {

		blockListeningWhilePetting = true;
		pettingTime = Time.time;

		StopTheCoroutinesForAnimations ();
		StopCoroutine ("Wait");

		int soundChose = UnityEngine.Random.Range (0, 100);
		if (soundChose < 50) {
			SoundController.soundController.PlaySoundWithDelayFunction (49,0.2f);
		} else {
			SoundController.soundController.PlaySoundWithDelayFunction (51,0.2f);
		}

		PlayAnimation (30);


	}

	/// <summary>
	/// Same mission reporting as EndedPetting, but it plays entry 31 directly instead of going
	/// through PlayIdle.
	/// </summary>
	public void EndedPettingAfter8Sec() {
		StopCoroutine ("Wait");
		ResetIdleCounters ();
		SoundController.soundController.PlaySoundWithDelayFunction (92,0.5f);
		PlayAnimation (31);
		blockListeningWhilePetting = false;

		if (Time.time - pettingTime > 10) {
			if (MissionsMainController.missionControl != null) {
				MissionsMainController.missionControl.MissionCompleted (MissionsMainController.missionName.Mission6_Cuddle_with_your_pet_for_10_seconds, 1, 0);
			}
		}
		if (Time.time - pettingTime > 5) {
			
			if (MissionsMainController.missionControl != null) {
				MissionsMainController.missionControl.MissionCompleted (MissionsMainController.missionName.Mission15_Cuddle_with_your_pet_for_5_seconds, 1, 0);
			}
		}

		if (MissionsMainController.missionControl != null) {
			MissionsMainController.missionControl.MissionCompleted (MissionsMainController.missionName.Mission37_Pet_your_little_monster_5_times_today, 1, 0);
			MissionsMainController.missionControl.MissionCompleted (MissionsMainController.missionName.Mission44_Cuddle_your_pet_10_times_today, 1, 0);
		}
	}

	/// <summary>
	/// The first two calls play entry 46 and count up. From the third call on, entry 46 plays again
	/// and StopedChewing is scheduled 3.59 s later.
	/// </summary>
	public void StartdChewing() {
		if (chewingCounter == 2) {
			ResetIdleCounters ();
			StopCoroutine ("Wait");
			SoundController.soundController.PlaySoundWithDelayFunction (83,0.2f);
			PlayAnimation (46);
			Invoke ("StopedChewing", 3.59f);
		} else {
			ResetIdleCounters ();
			StopCoroutine ("Wait");
			SoundController.soundController.PlaySoundWithDelayFunction (83,0.2f);
			PlayAnimation (46);
			chewingCounter++;
			
		}
	}
	/// <summary>
	/// Resets chewingCounter, so the next StartdChewing begins a new three-call cycle.
	/// </summary>
	public void StopedChewing() {
		chewingCounter = 0;
		StopTheCoroutinesForAnimations ();
		ResetIdleCounters ();
		StopCoroutine ("Wait");
		PlayAnimation (27);
		SoundController.soundController.PlaySoundWithDelayFunction (43,1f);
	}

	public void PrekinuoHranu() {
		ResetIdleCounters ();
		StopCoroutine ("Wait");
		PlayIdle ("PrekinuoHranu");
	}
	/// <summary>
	/// Runs the Zagrize2 step at once instead of after a delay.
	/// </summary>
	public void JedeKrace() {
		ResetIdleCounters ();
		Zagrize2 ();
	}
	/// <summary>
	/// CancelInvoke before Invoke keeps a single pending step, so repeated calls move it to the
	/// latest delay. Zvace and Proguta work the same way.
	/// </summary>
	public void Zagrize(float time) {
		CancelInvoke ("Zagrize2");
		Invoke ("Zagrize2", time);
	}
	public void Zagrize2() {
		Debug.Log ("Zagrize");
		StopCoroutine ("Wait");

		PlayAnimation (16);
	}
		
	public void Zvace(float time) {
		CancelInvoke ("Zvace2");
		Invoke ("Zvace2", time);
	}
	void Zvace2() {
		Debug.Log ("Zvace");
		StopCoroutine ("Wait");

		PlayAnimation (17);
	}
	public void Proguta(float time){
		Debug.Log ("Proguta");
		CancelInvoke ("Proguta2");
		Invoke ("Proguta2", time);
	}
	void Proguta2() {
		Debug.Log ("Proguta2");
		StopCoroutine ("Wait");

		PlayAnimation (18);
	}

	/// <summary>
	/// Plays entry 23, the same entry that PlayIdleEating repeats while poceoIdleZaJedenje is set.
	/// </summary>
	public void ClickedOnBowl() {
		
		StopTheCoroutinesForAnimations ();
		ResetIdleCounters ();
		StopCoroutine ("Wait");
		SoundController.soundController.PlaySound (21);
		PlayAnimation (23);
	}

	/// <summary>
	/// The first click plays 24 and sets the counter; every click after that plays 54 until
	/// EndedSwinging.
	/// </summary>
	public void ClickedOnSwing() {
		StopTheCoroutinesForAnimations ();
		ResetIdleCounters ();

		if (swingingCounter >= 1) {
			SoundController.soundController.PlaySoundWithDelayFunction (90,0.2f);
			PlayAnimation (54);
			StopCoroutine ("Wait");
		} else {
			
			
		
			PlayAnimation(24);
			StopCoroutine ("Wait");
			SoundController.soundController.PlaySoundWithDelayFunction (21,0.2f);
			swingingCounter++;
		}


	}

	/// <summary>
	/// Returns to the base idle entry 12 and resets counters without picking a mood.
	/// </summary>
	public void IdlePozaTusiranjeSoba() {
		StopCoroutine ("Wait");
		PlayAnimation(12);
		ResetIdleCounters ();
	}

	//tusiranje
	public void TrljaSapunom() {
		// The bath-room versions also cancel Wait and reset counters after starting their entry.
		StopCoroutine ("PustiIdleDressUp");
		StopCoroutine ("Wait");
		PlayAnimation (62);
		ResetIdleCounters ();
	}
	public void TusiraSe() {
		StopCoroutine ("PustiIdleDressUp");
		StopCoroutine ("Wait");
		PlayAnimation (43);
		ResetIdleCounters ();
	}

	public void KadSeOkupa() {
		StopCoroutine ("PustiIdleDressUp");
		StopCoroutine ("Wait");

		int soundChose = UnityEngine.Random.Range (0, 100);

			PlayAnimation (44);

	
		ResetIdleCounters ();
	}

	//ostalo
	public void PromenaSobeSvePuno() {
		
		// Plays entry 10 on a room change and resets counters.
		Debug.Log ("Pusta Bilo Koji Extended Idle");
		StopCoroutine ("Wait");
		PlayAnimation (10);
		ResetIdleCounters ();
	}

	/// <summary>
	/// Plays entry 65 and sets animcijaDokMenjaStajlinge, which EnableButtons clears 2 s later.
	/// </summary>
	public void ChangeClothes() {
		StopCoroutine ("Wait");
		PlayAnimation (65);
		ResetIdleCounters ();
		Invoke ("EnableButtons", 2f); 

		// Sounds play only when the 1.9 s gate is open, so fast repeated changes stay silent.
		if (allowChangeClothesSound) {
			SoundController.soundController.PlaySoundWithDelayFunction (103, 0.2f);
			SoundController.soundController.PlaySoundWithDelayFunction (103, 0.8f);
			allowChangeClothesSound = false;
			StopCoroutine ("AllowChangeClothesSound");
			StartCoroutine ("AllowChangeClothesSound");
		}
		Constants.animcijaDokMenjaStajlinge = true;
	}

	IEnumerator AllowChangeClothesSound() {
	
		yield return new WaitForSeconds (1.9f);
		allowChangeClothesSound = true;
	}

	void EnableButtons() {
		Constants.animcijaDokMenjaStajlinge = false;
	}

	/// <summary>
	/// Like ChangeClothes, but the flag stays set for 4 s.
	/// </summary>
	public void BoughtClothes() {

		Constants.animcijaDokMenjaStajlinge = true;

		StopCoroutine ("Wait");
		SoundController.soundController.PlaySoundWithDelayFunction (97,0.2f);
		SoundController.soundController.PlaySoundWithDelayFunction (56,0.2f);
		PlayAnimation (67);
		ResetIdleCounters ();
		Invoke ("EnableButtons", 4f);
	}

	/// <summary>
	/// Plays entry 66, the entry that PlayIdleDressUp repeats while dressUpSobaAktivna is set.
	/// </summary>
	public void PlayDressUpIdle() {
		StopTheCoroutinesForAnimations ();
		ResetIdleCounters ();
		StopCoroutine ("Wait");

		SoundController.soundController.PlaySoundWithDelayFunction (21,0.2f);
		PlayAnimation (66);
		ResetIdleCounters ();
	}

	/// <summary>
	/// Sets introAnimationStart, so ReturnToIdleWhenNeeded keeps repeating entry 68 until
	/// DogStandsIntroIdle clears it, unless a higher-priority mode flag is set.
	/// </summary>
	public void PlayIntroAnimationIdle() {

		Constants.introAnimationStart = true;

		StopCoroutine ("Wait");

		SoundController.soundController.PlaySoundWithDelayFunction (21,0.2f);
		PlayAnimation (68);
		ResetIdleCounters ();
	}
	public void ClickedOnBag() {
		StopCoroutine ("Wait");

		PlayAnimation (69);
		ResetIdleCounters ();
	}

	public void DogGetsUpIntro() {

		StopCoroutine ("Wait");
		SoundController.soundController.PlaySoundWithDelayFunction (103,0.2f);
		PlayAnimation (70);
		ResetIdleCounters ();
	}

	public void DogStandsIntroIdle() {
		StopCoroutine ("Wait");
		PlayAnimation (71);
		ResetIdleCounters ();
		Constants.introAnimationStart = false;

	}

	/// <summary>
	/// Plays the start entry, then switches to the loop entry after 1.85 s. The right-hand methods
	/// use 74, 75 and 76 in the same way.
	/// </summary>
	public void StartWalkingLeft() {
		StopCoroutine ("Wait");
		PlayAnimation (71);
		ResetIdleCounters ();
		Invoke ("WalkingLeftLoop", 1.85f);
	}
	public void EndWalkingLeft() {
		StopCoroutine ("Wait");
		PlayAnimation (73);
		ResetIdleCounters ();
	}

	public void WalkingLeftLoop() {
		StopCoroutine ("Wait");
		PlayAnimation (72);
		ResetIdleCounters ();
	}

	public void StartWalkingRight() {
		StopCoroutine ("Wait");
		PlayAnimation (74);
		ResetIdleCounters ();
		Invoke ("WalkingRightLoop", 1.85f);
	}
	public void EndWalkingRight() {
		StopCoroutine ("Wait");
		PlayAnimation (76);
		ResetIdleCounters ();
	}

	public void WalkingRightLoop() {
		StopCoroutine ("Wait");
		PlayAnimation (75);
		ResetIdleCounters ();
	}

	/// <summary>
	/// Plays entry 56, with the sound timed 3.5 s in.
	/// </summary>
	public void AfterLevelUp() {

		StopCoroutine ("Wait");
		SoundController.soundController.PlaySoundWithDelayFunction (89, 3.5f);
		PlayAnimation (56);
		ResetIdleCounters ();
	}

	public void PromenioOutFit() {
		ResetIdleCounters ();

		StopCoroutine ("Wait");
		StopCoroutine ("PustiIdleDressUp");

		int soundChose = UnityEngine.Random.Range (0, 100);
		if (soundChose < 50) {
			SoundController.soundController.PlaySoundWithDelayFunction (24,0.2f);
		} else {
			SoundController.soundController.PlaySoundWithDelayFunction (25,0.2f);
		}

		PlayAnimation (15);
	}
	public void PromenioDekorSobe() {

		StopCoroutine ("Wait");
		PlayAnimation (14);
		ResetIdleCounters ();

	}


	/// <summary>
	/// With uKuciciJe set, listening plays 61 and talking plays 59; otherwise 60 and 58.
	/// </summary>
	public void PlayListeningAnimation() {

		if (Constants.uKuciciJe) {
			StopCoroutine ("Wait");
			PlayAnimation (61);
			ResetIdleCounters ();
		} else {
			StopCoroutine ("Wait");
			PlayAnimation (60);
			ResetIdleCounters ();
		}
	}

	public void PlayTalkingAnimation() {

		if (Constants.uKuciciJe) {
			StopCoroutine ("Wait");
			PlayAnimation (59);
			ResetIdleCounters ();
		} else {
			StopCoroutine ("Wait");
			PlayAnimation (58);
			ResetIdleCounters ();
		}
	}
	public void PustiAnimPosleNailSalona(){
		StopCoroutine ("Wait");
		PlayAnimation (41);
		ResetIdleCounters ();

	}
	public void PustiAnimPosleMakeUp(){
		StopCoroutine ("Wait");
		PlayAnimation (40);
		ResetIdleCounters ();

	}
	public void IspijanjeNapitakaAnim() {
		StopCoroutine ("Wait");
		PlayAnimation (42);
		ResetIdleCounters ();
	}
	public void FotoSesijaAnim() {
		StopCoroutine ("Wait");
		PlayAnimation (43);
		ResetIdleCounters ();
	}

	/// <summary>
	/// Also stops every sound through SoundController.
	/// </summary>
	public void LookAtVideoPresent() {
		StopCoroutine ("Wait");
		PlayAnimation (48);
		ResetIdleCounters ();
		SoundController.soundController.StopAllSounds();
	}

	//sobe
	public void IdleBedroom(){

		// With umoranJe set, plays entry 26 with one of four sounds; otherwise plays 29.
		if (Constants.umoranJe) {
			ResetIdleCounters ();
			StopCoroutine ("Wait");
			int soundChose4 = UnityEngine.Random.Range (0, 100);
			if (soundChose4 < 25) {
				SoundController.soundController.PlaySoundWithDelayFunction (39,0.2f);
			} else if (soundChose4 < 50) {
				SoundController.soundController.PlaySoundWithDelayFunction (40,0.2f);
			} else if (soundChose4 < 75) {
				SoundController.soundController.PlaySoundWithDelayFunction (41,0.2f);
			} else {
				SoundController.soundController.PlaySoundWithDelayFunction (42,0.2f);
			}

			PlayAnimation (26);
		} else {
			ResetIdleCounters ();
			StopCoroutine ("Wait");
			PlayAnimation (29);
		}
	}

	/// <summary>
	/// Cancels the SleepingLoop that WhenLightsTurnOff or PlaySleepingLoopIn scheduled.
	/// </summary>
	public void StopCoroutineWhenCancelingSleeping() {
		CancelInvoke ("SleepingLoop");
	}

	//SPAVA

	public void WhenLightsTurnOff() {
		// Plays entry 52, sets spavaAvatar and blocks clicks; SleepingLoop lifts the block 4.07 s
		// later.
		StopCoroutine ("Wait");
		PlayAnimation (52);
		ResetIdleCounters ();

		Constants.spavaAvatar = true;
		Constants.zabranaKlika = true;
		Invoke ("SleepingLoop", 4.07f);
	}
	public void PlaySleepingLoopIn(float time) {
		Invoke ("SleepingLoop", time);
	}
	/// <summary>
	/// Tutorial instances play entry 71. Otherwise entry 41 plays and the loop sounds start. Both
	/// paths clear the click block.
	/// </summary>
	public void SleepingLoop() {
		if (tutorial) {
			StopCoroutine ("Wait");
			PlayAnimation (71);
			ResetIdleCounters ();
			Constants.zabranaKlika = false;
		} else {
			StopCoroutine ("Wait");
			PlayAnimation (41);
			ResetIdleCounters ();
			SoundController.soundController.PlaySoundWithDelayFunction (72,0.2f);
			SoundController.soundController.PlayLoop (111);
			Constants.zabranaKlika = false;
		}
	}

	/// <summary>
	/// Stops sound 72, fades loop 111 over 12 s, plays one of three wake sounds and clears
	/// spavaAvatar, so PlayIdle leaves its sleeping branch.
	/// </summary>
	public void FinishedSleeping() {
		StopCoroutine ("Wait");
		SoundController.soundController.StopOneSound (72);
		SoundController.soundController.FadeOutSound (111,12f);
		SoundController.soundController.PlaySoundWithDelayFunction (81,0.2f);

		int soundChose4 = UnityEngine.Random.Range (0, 100);
		if (soundChose4 < 33) {
			SoundController.soundController.PlaySoundWithDelayFunction (60,0.2f);
		} else if (soundChose4 < 66) {
			SoundController.soundController.PlaySoundWithDelayFunction (61,0.2f);
		} else {
			SoundController.soundController.PlaySoundWithDelayFunction (62,0.2f);
		}


		PlayAnimation (38);
		ResetIdleCounters ();
		Constants.spavaAvatar = false;
	}

	/// <summary>
	/// Plays entry 12 after cancelling Wait and resetting counters.
	/// </summary>
	public void IdleMain() {
		StopCoroutine ("Wait");
		ResetIdleCounters ();
		PlayAnimation (12);
	}


	/// <summary>
	/// This sleep sequence plays the same entries without changing spavaAvatar or the click block;
	/// PripremaSpavanja and StopirajKoritinuKodPrekidaSpavanja cancel a pending SpavaLoop.
	/// </summary>
	public void StopirajKoritinuKodPrekidaSpavanja() {
		CancelInvoke ("SpavaLoop");
	}
	public void PripremaSpavanja () {
		CancelInvoke ("SpavaLoop");
		StopCoroutine ("Wait");
		PlayAnimation (52);
	}
	public void PustiSpavaLoopZa(float time) {
		Invoke ("SpavaLoop", time);
	}
	public void SpavaLoop() {
		StopCoroutine ("Wait");
		PlayAnimation (41);
		ResetIdleCounters ();
	}

	public void NaspavaoSe() {
		StopCoroutine ("Wait");
		PlayAnimation (38);
		ResetIdleCounters ();
	}

	//Moving
	public void StartMovingRight() {
		// Writes the raw 2000-series values directly, so entry settings, currentAnimation and
		// click blocking stay unchanged. WalkRightLoop follows 1.24 s later.
		StopCoroutine ("Wait");
		avatarAnimator.SetInteger (animatorVariableName, 2000);
		ResetIdleCounters ();
		Invoke ("WalkRightLoop", 1.24f);
	}
	void WalkRightLoop() {
		StopCoroutine ("Wait");
		avatarAnimator.SetInteger (animatorVariableName, 2001);
		ResetIdleCounters ();
	}
	public void EndMovingRight() {
		StopCoroutine ("Wait");
		avatarAnimator.SetInteger (animatorVariableName, 2002);
		ResetIdleCounters ();
	}
   




}
