using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;
using Malee;

public class DressUpCharacter : MonoBehaviour {

    /// <summary>
    /// When true, OnEnable returns before any PlayerPrefs state is loaded or rendered, so the
    /// component keeps only its inspector values; Start and OnApplicationPause test it too but do
    /// nothing either way.
    /// </summary>
    public bool FaceBookSoba;

    /// <summary>
    /// Each resource prefix is concatenated with an element's materialID string and passed to
    /// Resources.Load; a name that matches no texture makes the `as Texture2D` cast yield null,
    /// which leaves the material untextured.
    /// </summary>
    private string pathToResourcesEyes = "Avatar/Oci/";

    private string pathToResourcesFursTelo = "Avatar/Telo/";

    private string pathToResourcesOutFits = "Avatar/OutFits/";

    private string pathToResourcesCipele = "Avatar/Cipele/";

    private string pathToResourcesCostumes = "Avatar/Kostimi/";

    private string pathToResourcesFrizure = "Avatar/Kape/";

    private string pathToResourcesFacePaint = "Avatar/FacePaint/";

    /// <summary>
    /// Shared avatar materials whose mainTexture is swapped directly: eyesMat from category 0,
    /// avatarMatTelo from category 1 and avatarFacepaint from category 5, both when previewing and
    /// when restoring the active choice.
    /// </summary>
    public Material eyesMat;
    public Material avatarMatTelo;
    public Material avatarFacepaint;

    [Space(10)]
    public bool showNumber = true;

    /// <summary>
    /// Written only by ViewElement, and only when the requested index matches an element; every
    /// "current element" query (price, name, lock and unlock type) reads through it, so those
    /// answers describe the category viewed last.
    /// </summary>
    int currentCategoryIndex                          = 0;
    /// <summary>
    /// True while a costume from category 2 is committed; decides whether the item groups or the
    /// costume are rebuilt and which folder costume textures are loaded from. Set by GetActiveData,
    /// ResetOtherParts and PodesiCostumesSelectedBool.
    /// </summary>
    bool costumeSelected                              = false;

    [Space(10)]
    public Category[] dogArray;

    /// <summary>
    /// One palette shared by all elements; every palette-length query returns its length whatever
    /// element is passed.
    /// </summary>
    public ColoringPalette palette;

    /// <summary>
    /// Both are reset to -1 by ResetujeIndekse and SetOnEnd.
    /// </summary>
    int lastCategoryNext = -1;
    int lastCategoryPrev = -1;

    /// <summary>
    /// Shown by next/previous navigation when the landed element is an unbought PremiumChestCode
    /// element, but only in the branch taken once the "PokupioNagradaZa7dana" key exists.
    /// </summary>
    public GameObject maskaZaItem;

    public GameObject MainDressUpBadge;

    /// <summary>
    /// Toggled by next/previous navigation in the branch where that key is absent: shown when the
    /// landed element has bestLookReward and is not bought.
    /// </summary>
    public GameObject bestLookRewardNotification;

    /// <summary>
    /// Optional text; SetNewElementsBadgeMainInterface null-checks it, unlike MainDressUpBadge,
    /// which must be assigned.
    /// </summary>
    public Text newElementsCountBadge;

    [Space(10)]
    public DressUpLocalization dressLocalization;

    public void SetElementNames() {
    }

    private void SetNameOfElement(int indexInXML,  float textSize) {
    }

    /// <summary>
    /// Sums the per-category counts into one total; counts of 2, 0 and 1 give 3.
    /// </summary>
    public int CountNewElements() {
        List<int> newElementsIndexesAndNumbers = GetCategoryIndecesAndElementsNumberForUnseenElements();

        int toReturn = 0;
        for (int i = 0; i < newElementsIndexesAndNumbers.Count; i++) {
            toReturn += newElementsIndexesAndNumbers[i];
        }

        return toReturn;
    }

    /// <summary>
    /// Same total as CountNewElements; the badge object is hidden at zero and shown otherwise, and
    /// the optional text gets the number.
    /// </summary>
    public void SetNewElementsBadgeMainInterface() {
        List<int> newElementsIndexesAndNumbers = GetCategoryIndecesAndElementsNumberForUnseenElements();

        int count = 0;
        for (int i = 0; i < newElementsIndexesAndNumbers.Count; i++) {
            count += newElementsIndexesAndNumbers[i];
        }

        if (count == 0) {
            MainDressUpBadge.SetActive(false);
        } else {
            MainDressUpBadge.SetActive(true);
        }

        if (newElementsCountBadge != null) {
            newElementsCountBadge.text = count.ToString();
        }
    }

    /// <summary>
    /// Returns one count per category, in dogArray order, so the list length always equals
    /// dogArray.Length. An element counts when unseen and either level-gated and reached
    /// (unlockAtLvl at least 1 and not above Constants.level) or ungated (unlockAtLvl 0) and
    /// already bought. Example at level 5: unseen with unlockAtLvl 3 counts; unseen with
    /// unlockAtLvl 0 counts only once bought; a negative unlockAtLvl never counts.
    /// </summary>
    public List<int> GetCategoryIndecesAndElementsNumberForUnseenElements() {
        // Definisanje
        List<int> toReturn = new List<int>();


        // Setovanje inicijalnih
        for (int i = 0; i < dogArray.Length; i++) {
            // Pre-filling with zeros lets the second loop assign by index; a List indexer past
            // Count would throw.
            toReturn.Add(0);
        }

        // Provera
        for (int i = 0; i < dogArray.Length; i++) {
            int newElementsInCurrentCategory = 0;

            for (int e = 0; e < dogArray[i].elements.Length; e++) {
                if (dogArray[i].elements[e].seen == false && Constants.level >= dogArray[i].elements[e].unlockAtLvl && dogArray[i].elements[e].unlockAtLvl >= 1) {
                    newElementsInCurrentCategory++;
                }
                else if (dogArray[i].elements[e].unlockAtLvl == 0 && dogArray[i].elements[e].seen == false && dogArray[i].elements[e].bought == true) {
                    newElementsInCurrentCategory++;
                }
            }

            toReturn[i] = newElementsInCurrentCategory;
        }

        return toReturn;
    }

    /// <summary>
    /// Collects array indexes, not sortEl positions, of every element whose boolNew flag is set;
    /// ViewElement and ViewNextNewElement clear that flag.
    /// </summary>
    public List<int> getNewElements(int categoryIndex) {
        List<int> toReturn = new List<int>();

        for (int i = 0; i < dogArray[categoryIndex].elements.Length; i++) {
            if (dogArray[categoryIndex].elements[i].boolNew == true) {
                toReturn.Add(i);
            }
        }

        return toReturn;
    }

    /// <summary>
    /// Same rule as the per-category count and as ViewNextUnseenElement, returned as array indexes
    /// for one category; the three conditions must be changed together or the badge and the list
    /// disagree.
    /// </summary>
    public List<int> getUnseenElements(int categoryIndex) {
        List<int> toReturn = new List<int>();

        for (int i = 0; i < dogArray[categoryIndex].elements.Length; i++) {
            if (dogArray[categoryIndex].elements[i].seen == false && Constants.level >= dogArray[categoryIndex].elements[i].unlockAtLvl && dogArray[categoryIndex].elements[i].unlockAtLvl >= 1) {
                toReturn.Add(i);
            } else if (dogArray[categoryIndex].elements[i].unlockAtLvl == 0 && dogArray[categoryIndex].elements[i].seen == false && dogArray[categoryIndex].elements[i].bought == true) {
                toReturn.Add(i);
            }
        }

        return toReturn;
    }

    /// <summary>
    /// Only the in-memory unlocked flag changes; neither SetBoughtElements nor SetNotSeenObj stores
    /// it, so it does not survive a reload.
    /// </summary>
    public void UnlockElement(int categoryIndex, int elementIndex) {
        dogArray[categoryIndex].elements[elementIndex].unlocked = true;
    }

    /// <summary>
    /// Marks the element bought and rewrites the bought arrays of every category to PlayerPrefs,
    /// without calling PlayerPrefs.Save.
    /// </summary>
    public void UnlockElementAsGift(int categoryIndex, int elementIndex) {
        dogArray[categoryIndex].elements[elementIndex].bought = true;
        SetBoughtElements();
    }

    /// <summary>
    /// Hides every part of every element in categories 2, 3, 4, 6, 7 and 8 and clears the
    /// item-group material textures; the eye, body and face-paint materials are left alone. The
    /// texture clear sits inside the parts loop, so an element with no parts keeps its texture, and
    /// parts slots are not null-checked here.
    /// </summary>
    public void DisableAllEllements() {      
        // Costumes
        for (int i = 0; i < dogArray[2].elements.Length; i++) {
            for (int pom = 0; pom < dogArray[2].elements[i].partsOfCostumes.Length; pom++) {
                dogArray[2].elements[i].partsOfCostumes[pom].SetActive(false);
            }
        }

        // Naocare
        for (int i = 0; i < dogArray[3].elements.Length; i++) {
            for (int pom = 0; pom < dogArray[3].elements[i].partsOfCostumes.Length; pom++) {
                dogArray[3].elements[i].partsOfCostumes[pom].SetActive(false);
            }
        }

        // Kape
        for (int i = 0; i < dogArray[4].elements.Length; i++) {
            for (int pom = 0; pom < dogArray[4].elements[i].partsOfCostumes.Length; pom++) {
                dogArray[4].elements[i].partsOfCostumes[pom].SetActive(false);
                if (dogArray[4].elements[i].matFrizura != null) {
					// A cleared texture stays empty until a later Resources.Load assigns one, so
					// callers reload the active or previewed textures after this.
					dogArray[4].elements[i].matFrizura.mainTexture = null;
                }
            }
        }

        // Cipele
        for (int i = 0; i < dogArray[6].elements.Length; i++) {
            for (int pom = 0; pom < dogArray[6].elements[i].partsOfCostumes.Length; pom++) {
                dogArray[6].elements[i].partsOfCostumes[pom].SetActive(false);
                if (dogArray[6].elements[i].matCipele != null) {
                    dogArray[6].elements[i].matCipele.mainTexture = null;
                }
            }
        }

        // Majica
        for (int i = 0; i < dogArray[7].elements.Length; i++) {
            for (int pom = 0; pom < dogArray[7].elements[i].partsOfCostumes.Length; pom++) {
                dogArray[7].elements[i].partsOfCostumes[pom].SetActive(false);
                if (dogArray[7].elements[i].matMajica != null) {
                    dogArray[7].elements[i].matMajica.mainTexture = null;
                }
            }
        }

        // Haljina
        for (int i = 0; i < dogArray[8].elements.Length; i++) {
            for (int pom = 0; pom < dogArray[8].elements[i].partsOfCostumes.Length; pom++) {
                dogArray[8].elements[i].partsOfCostumes[pom].SetActive(false);
                if (dogArray[8].elements[i].matHaljina != null) {
                    dogArray[8].elements[i].matHaljina.mainTexture = null;
                }
            }
        }
    }

    /// <summary>
    /// Lets the caller override the costume state; the next ViewElementSimpleObject or
    /// ViewElementCostumeObject reads it, while ResetOtherParts and GetActiveData overwrite it from
    /// the committed data.
    /// </summary>
    public void PodesiCostumesSelectedBool(bool arg) {
        costumeSelected = arg;
    }

    /// <summary>
    /// Main preview entry: stores the reward coins, renders the element through the renderer for
    /// the category type, makes the category current, clears boolNew, may mark the element seen,
    /// and finally leaves exactly this element flagged current. Types Clothes, OutFits and Ogrlice
    /// have no renderer branch, so such a category updates flags without changing the model.
    /// </summary>
    public void ViewElement(int categoryIndex, int elementIndex) {
        // 1000 is what getCurrentElementIndex and getActiveElementIndex return for categories 0
        // and 1 when nothing is flagged; mapping it to 0 makes the later check for values under
        // 1000 always pass here.
        if (elementIndex == 1000) {
            elementIndex = 0;
        }
        // Only overwrites the stored coin reward when the element has bestLookReward, so viewing a
        // plain element keeps the previous value.
        ReturnBestLookRewardCoins(categoryIndex, elementIndex);

        for (int i = 0; i < dogArray[categoryIndex].elements.Length; i++) {
            // Rendering and flag updates happen only for the matching index; an elementIndex
            // outside the array renders nothing and leaves currentCategoryIndex unchanged.
            if (i == elementIndex) {
                // Eyes
                if (dogArray[categoryIndex].categoryType == Category.Type.EyeColor) {
                    ViewElementMaterialObject(categoryIndex, i);
                }
                // Furs
                else if (dogArray[categoryIndex].categoryType == Category.Type.Furs) {
                    ViewElementMaterialObject(categoryIndex, i);
                }

                // Costumes
                else if (dogArray[categoryIndex].categoryType == Category.Type.Costumes) {
                    ViewElementCostumeObject(categoryIndex, i);
                }

                // Glasses
                else if (dogArray[categoryIndex].categoryType == Category.Type.Glasses) {
                    ViewElementSimpleObject(categoryIndex, i);
                }

                // Hats
                else if (dogArray[categoryIndex].categoryType == Category.Type.Hats) {
                    ViewElementSimpleObject(categoryIndex, i);
                }

                // FacePaint
                else if (dogArray[categoryIndex].categoryType == Category.Type.FacePaint) {
                    ViewElementMaterialObject(categoryIndex, i);
                }

                // Cipele
                else if (dogArray[categoryIndex].categoryType == Category.Type.Cipele) {
                    ViewElementSimpleObject(categoryIndex, i);
                }

                // OUTFITS gornji
                else if (dogArray[categoryIndex].categoryType == Category.Type.OutFitsUpper) {
                    ViewElementSimpleObject(categoryIndex, i);
                }

                // OUTFITS donji
                else if (dogArray[categoryIndex].categoryType == Category.Type.OutFitsLower) {
                    ViewElementSimpleObject(categoryIndex, i);
                }

                currentCategoryIndex = categoryIndex;
                if (dogArray[categoryIndex].elements[i].boolNew == true) {
                    dogArray[categoryIndex].elements[i].boolNew = false;
                }

                // An element becomes seen once its level is reached and its unlock type is Lvl,
                // Diamonds or Video, or once it is bought. Example at level 4: unlockAtLvl 2 and
                // tipOtklj Chest1, unbought, stays unseen; after buying it turns seen; unlockAtLvl
                // 6 stays unseen whatever its type.
                if (dogArray[categoryIndex].elements[i].seen == false) {
                    if (dogArray[categoryIndex].elements[i].unlockAtLvl <= Constants.level) {
                        if (dogArray[categoryIndex].elements[i].tipOtklj == Constants.DayType.Lvl || dogArray[categoryIndex].elements[i].bought == true) {
                            dogArray[categoryIndex].elements[i].seen = true;
                        }
                        else if (dogArray[categoryIndex].elements[i].tipOtklj == Constants.DayType.Diamonds) {
                            dogArray[categoryIndex].elements[i].seen = true;
                        }
                        else if (dogArray[categoryIndex].elements[i].tipOtklj == Constants.DayType.Video) {
                            dogArray[categoryIndex].elements[i].seen = true;
                        }
                    }
                }
            }

            // Clears current on every element, the chosen one included; the assignment after the
            // loop restores it, so only one element is current afterwards.
            dogArray[categoryIndex].elements[i].current = false;
        }

        if (elementIndex < 1000) {
            dogArray[categoryIndex].elements[elementIndex].current = true;
        }

        // Starts Unity's unload of assets no longer referenced, such as textures just replaced on
        // the shared materials.
        Resources.UnloadUnusedAssets();
    }

    /// <summary>
    /// Rebuilds every item group from the committed active flags: hides all, derives
    /// costumeSelected from the active costume, then shows either the active items of categories 3,
    /// 4, 6, 7 and 8 with their textures or the active costume. Any previewed item that was not
    /// committed disappears. Called from ViewElementMaterialObject.
    /// </summary>
    private void ResetOtherParts() {
        DisableAllEllements();

        // getActiveElementIndex returns 0 when no costume is active, so "no costume active" and
        // "costume element 0 active" both count as no costume.
        int kost = getActiveElementIndex(2); 
        if (kost == 0) {
            costumeSelected = false;
        } else {
            costumeSelected = true;
        }

        if (!costumeSelected) {
            // Postavi naocare
            int naoc = getActiveElementIndex(3);
            for (int pom = 0; pom < dogArray[3].elements[naoc].partsOfCostumes.Length; pom++) {
                if (dogArray[3].elements[naoc].partsOfCostumes[pom] != null) {
                    dogArray[3].elements[naoc].partsOfCostumes[pom].SetActive(true);
                }
            }

            int kape = getActiveElementIndex(4);
            // Postavi kape
            for (int pom = 0; pom < dogArray[4].elements[kape].partsOfCostumes.Length; pom++) {
                if (dogArray[4].elements[kape].partsOfCostumes[pom] != null) {
                    dogArray[4].elements[kape].partsOfCostumes[pom].SetActive(true);
                }

                // The texture load sits inside the parts loop, so it repeats once per part and
                // never runs for an element without parts.
                if (dogArray[4].elements[kape].matFrizura != null) {
                    dogArray[4].elements[kape].matFrizura.mainTexture =  Resources.Load(pathToResourcesFrizure + dogArray[4].elements[kape].materialID4) as Texture2D;
                }
            }

            int cipele = getActiveElementIndex(6);
            // Postavi cipele
            for (int k = 0; k < dogArray[6].elements[cipele].partsOfCostumes.Length; k++) {
                if (dogArray[6].elements[cipele].partsOfCostumes[k] != null) {
                    dogArray[6].elements[cipele].partsOfCostumes[k].SetActive(true);
                }

                if (dogArray[6].elements[cipele].matCipele != null) {
                    dogArray[6].elements[cipele].matCipele.mainTexture =  Resources.Load(pathToResourcesCipele + dogArray[6].elements[cipele].materialID2) as Texture2D;
                }
            }

            int majica = getActiveElementIndex(7);
            // Postavi outfit
            for (int k = 0; k < dogArray[7].elements[majica].partsOfCostumes.Length; k++) {
                if (dogArray[7].elements[majica].partsOfCostumes[k] != null) {
                    dogArray[7].elements[majica].partsOfCostumes[k].SetActive(true);
                }

                if (dogArray[7].elements[majica].matMajica != null) {
                    dogArray[7].elements[majica].matMajica.mainTexture =  Resources.Load(pathToResourcesOutFits + dogArray[7].elements[majica].materialID3) as Texture2D;
                }
            }

            int haljina = getActiveElementIndex(8);
            // Postavi outfit
            for (int k = 0; k < dogArray[8].elements[haljina].partsOfCostumes.Length; k++) {
                if (dogArray[8].elements[haljina].partsOfCostumes[k] != null) {
                    dogArray[8].elements[haljina].partsOfCostumes[k].SetActive(true);
                }

                if (dogArray[8].elements[haljina].matHaljina != null) {
                    dogArray[8].elements[haljina].matHaljina.mainTexture =  Resources.Load(pathToResourcesOutFits + dogArray[8].elements[haljina].materialID) as Texture2D;
                }
            }
        }

        // Index of the active costume; only used when costumeSelected is true, which here means it
        // is not 0.
        int kostimLocal = getActiveElementIndex(2);
        // Postavi kostim
        if (costumeSelected) {
            for (int pom = 0; pom < dogArray[2].elements[kostimLocal].partsOfCostumes.Length; pom++) {
                if (dogArray[2].elements[kostimLocal].partsOfCostumes[pom] != null) {
                    dogArray[2].elements[kostimLocal].partsOfCostumes[pom].SetActive(true);
                }

                // Only elements with hasDiferentStyles get their four style textures reloaded;
                // others just have their parts switched on.
                if (dogArray[2].elements[kostimLocal].hasDiferentStyles) {
                    if (dogArray[2].elements[kostimLocal].matHaljina != null) {
                        if (costumeSelected) {
                            dogArray[2].elements[kostimLocal].matHaljina.mainTexture =  Resources.Load(pathToResourcesCostumes + dogArray[2].elements[kostimLocal].materialID) as Texture2D;
                        } else {
                            dogArray[2].elements[kostimLocal].matHaljina.mainTexture =  Resources.Load(pathToResourcesOutFits + dogArray[2].elements[kostimLocal].materialID) as Texture2D;
                        }
                    }

                    if (dogArray[2].elements[kostimLocal].matCipele != null) {
                        dogArray[2].elements[kostimLocal].matCipele.mainTexture =  Resources.Load(pathToResourcesCipele + dogArray[2].elements[kostimLocal].materialID2) as Texture2D;
                    }

                    if (dogArray[2].elements[kostimLocal].matMajica != null) {
                        dogArray[2].elements[kostimLocal].matMajica.mainTexture =  Resources.Load(pathToResourcesOutFits + dogArray[2].elements[kostimLocal].materialID3) as Texture2D;
                    }

                    if (dogArray[2].elements[kostimLocal].matFrizura != null) {
                        dogArray[2].elements[kostimLocal].matFrizura.mainTexture =  Resources.Load(pathToResourcesFrizure + dogArray[2].elements[kostimLocal].materialID4) as Texture2D;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Re-shows the active elements of categories 3, 4, 6, 7 and 8 with their textures, like the
    /// non-costume branch of ResetOtherParts but without hiding anything first, so the caller is
    /// expected to run DisableAllEllements beforehand.
    /// </summary>
    public void VratiPrethodneNaocareOutFiteKape() {
        int naoc = getActiveElementIndex(3);
        for (int pom = 0; pom < dogArray[3].elements[naoc].partsOfCostumes.Length; pom++) {
            if (dogArray[3].elements[naoc].partsOfCostumes[pom] != null) {
                dogArray[3].elements[naoc].partsOfCostumes[pom].SetActive(true);
            }
        }

        int kape = getActiveElementIndex(4);
        // Postavi kape
        for (int pom = 0; pom < dogArray[4].elements[kape].partsOfCostumes.Length; pom++) {
            if (dogArray[4].elements[kape].partsOfCostumes[pom] != null) {
                dogArray[4].elements[kape].partsOfCostumes[pom].SetActive(true);
            }

            if (dogArray[4].elements[kape].matFrizura != null) {
                dogArray[4].elements[kape].matFrizura.mainTexture =  Resources.Load(pathToResourcesFrizure + dogArray[4].elements[kape].materialID4) as Texture2D;
            }
        }

        int cipele = getActiveElementIndex(6);
        // Postavi cipele
        for (int k = 0; k < dogArray[6].elements[cipele].partsOfCostumes.Length; k++) {
            if (dogArray[6].elements[cipele].partsOfCostumes[k] != null) {
                dogArray[6].elements[cipele].partsOfCostumes[k].SetActive(true);
            }

            if (dogArray[6].elements[cipele].matCipele != null) {
                dogArray[6].elements[cipele].matCipele.mainTexture =  Resources.Load(pathToResourcesCipele + dogArray[6].elements[cipele].materialID2) as Texture2D;
            }
        }

        int majica = getActiveElementIndex(7);
        // Postavi outfit
        for (int k = 0; k < dogArray[7].elements[majica].partsOfCostumes.Length; k++) {
            if (dogArray[7].elements[majica].partsOfCostumes[k] != null) {
                dogArray[7].elements[majica].partsOfCostumes[k].SetActive(true);
            }

            if (dogArray[7].elements[majica].matMajica != null) {
                dogArray[7].elements[majica].matMajica.mainTexture =  Resources.Load(pathToResourcesOutFits + dogArray[7].elements[majica].materialID3) as Texture2D;
            }
        }

        int haljina = getActiveElementIndex(8);
        // Postavi outfit
        for (int k = 0; k < dogArray[8].elements[haljina].partsOfCostumes.Length; k++) {
            if (dogArray[8].elements[haljina].partsOfCostumes[k] != null) {
                dogArray[8].elements[haljina].partsOfCostumes[k].SetActive(true);
            }

            if (dogArray[8].elements[haljina].matHaljina != null) {
                dogArray[8].elements[haljina].matHaljina.mainTexture =  Resources.Load(pathToResourcesOutFits + dogArray[8].elements[haljina].materialID) as Texture2D;
            }
        }
    }

    /// <summary>
    /// Reapplies the active textures of categories 1, 0 and 5, so moving a preview to another
    /// category drops a previewed but uncommitted eye, body or face-paint texture. Example:
    /// previewing eye element 4 and then a hat puts the committed eye texture back.
    /// </summary>
    public void VratiPrethodnoKrznoIOci() {
        int index2 = getActiveElementIndex(1);
        avatarMatTelo.mainTexture = Resources.Load(pathToResourcesFursTelo + dogArray[1].elements[index2].materialID2.ToString()) as Texture2D;

        int indexOci = getActiveElementIndex(0);
        eyesMat.mainTexture = Resources.Load(pathToResourcesEyes + dogArray[0].elements[indexOci].materialID.ToString()) as Texture2D;

        int indexFacePaint = getActiveElementIndex(5);
        avatarFacepaint.mainTexture = Resources.Load(pathToResourcesFacePaint + dogArray[5].elements[indexFacePaint].materialID5.ToString()) as Texture2D;
    }

    /// <summary>
    /// Renderer for the item groups 3, 4, 6, 7 and 8. Without a committed costume it first hides
    /// the costume and all items and restores the committed items, then hides the whole target
    /// category and shows the chosen element. With a costume committed the reset is skipped, so the
    /// chosen item is added to what is already visible.
    /// </summary>
    public void ViewElementSimpleObject(int categoryIndex, int elementIndex) {
        VratiPrethodnoKrznoIOci();

        if (!costumeSelected) {
            if (categoryIndex == 3 || categoryIndex == 4 || categoryIndex == 6  || categoryIndex == 7 || categoryIndex == 8) {
                for (int i = 0; i < dogArray[2].elements.Length; i++) {
                    for (int pom = 0; pom < dogArray[2].elements[i].partsOfCostumes.Length; pom++) {
                        dogArray[2].elements[i].partsOfCostumes[pom].SetActive(false);
                    }
                }
                DisableAllEllements();
                VratiPrethodneNaocareOutFiteKape();
            }
        }

        // Category-to-material mapping: 3 only toggles parts, 4 loads matFrizura from materialID4,
        // 6 matCipele from materialID2, 7 matMajica from materialID3, and 8 matHaljina from
        // materialID; categories 6 to 8 also clear their textures first, category 4 does not.
        if (categoryIndex == 3) {
            for (int i = 0; i < dogArray[3].elements.Length; i++) {
                for (int pom = 0; pom < dogArray[categoryIndex].elements[i].partsOfCostumes.Length; pom++) {
                    dogArray[3].elements[i].partsOfCostumes[pom].SetActive(false);
                }
            }
            for (int i = 0; i < dogArray[categoryIndex].elements[elementIndex].partsOfCostumes.Length; i++) {
                dogArray[categoryIndex].elements[elementIndex].partsOfCostumes[i].SetActive(true);
            }
        }else if (categoryIndex == 4) {
            for (int i = 0; i < dogArray[4].elements.Length; i++) {
                for (int pom = 0; pom < dogArray[categoryIndex].elements[i].partsOfCostumes.Length; pom++) {
                    dogArray[4].elements[i].partsOfCostumes[pom].SetActive(false);
                }
            }
            for (int i = 0; i < dogArray[categoryIndex].elements[elementIndex].partsOfCostumes.Length; i++) {
                dogArray[categoryIndex].elements[elementIndex].partsOfCostumes[i].SetActive(true);
                if (dogArray[categoryIndex].elements[elementIndex].matFrizura != null) {
					dogArray[categoryIndex].elements[elementIndex].matFrizura.mainTexture =  Resources.Load(pathToResourcesFrizure + dogArray[categoryIndex].elements[elementIndex].materialID4) as Texture2D;
                }
            }
        }else if (categoryIndex == 6) {
            for (int i = 0; i < dogArray[6].elements.Length; i++) {
                for (int pom = 0; pom < dogArray[categoryIndex].elements[i].partsOfCostumes.Length; pom++) {
                    dogArray[6].elements[i].partsOfCostumes[pom].SetActive(false);
                    if (dogArray[6].elements[i].matCipele != null) {
                        dogArray[6].elements[i].matCipele.mainTexture = null;
                    }
                }
            }
            for (int i = 0; i < dogArray[categoryIndex].elements[elementIndex].partsOfCostumes.Length; i++) {
                dogArray[categoryIndex].elements[elementIndex].partsOfCostumes[i].SetActive(true);
                if (dogArray[categoryIndex].elements[elementIndex].matCipele != null) {
                    dogArray[categoryIndex].elements[elementIndex].matCipele.mainTexture =  Resources.Load(pathToResourcesCipele + dogArray[categoryIndex].elements[elementIndex].materialID2) as Texture2D;
                }
            }
        } else if (categoryIndex == 7) {
            for (int i = 0; i < dogArray[7].elements.Length; i++) {
                for (int pom = 0; pom < dogArray[categoryIndex].elements[i].partsOfCostumes.Length; pom++) {
                    dogArray[7].elements[i].partsOfCostumes[pom].SetActive(false);
                    if (dogArray[7].elements[i].matMajica != null) {
                        dogArray[7].elements[i].matMajica.mainTexture = null;
                    }
                }
            }
            for (int i = 0; i < dogArray[categoryIndex].elements[elementIndex].partsOfCostumes.Length; i++) {
                dogArray[categoryIndex].elements[elementIndex].partsOfCostumes[i].SetActive(true);
                if (dogArray[categoryIndex].elements[elementIndex].matMajica != null) {
                    dogArray[categoryIndex].elements[elementIndex].matMajica.mainTexture =  Resources.Load(pathToResourcesOutFits + dogArray[categoryIndex].elements[elementIndex].materialID3) as Texture2D;
                }
            }
        } else if (categoryIndex == 8) {
            for (int i = 0; i < dogArray[8].elements.Length; i++) {
                for (int pom = 0; pom < dogArray[categoryIndex].elements[i].partsOfCostumes.Length; pom++) {
                    dogArray[8].elements[i].partsOfCostumes[pom].SetActive(false);
                    if (dogArray[8].elements[i].matHaljina != null) {
                        dogArray[8].elements[i].matHaljina.mainTexture = null;
                    }
                }
            }
            for (int i = 0; i < dogArray[categoryIndex].elements[elementIndex].partsOfCostumes.Length; i++) {
                dogArray[categoryIndex].elements[elementIndex].partsOfCostumes[i].SetActive(true);
                if (dogArray[categoryIndex].elements[elementIndex].matHaljina != null) {
                    dogArray[categoryIndex].elements[elementIndex].matHaljina.mainTexture =  Resources.Load(pathToResourcesOutFits + dogArray[categoryIndex].elements[elementIndex].materialID) as Texture2D;
                }
            }
        }
    }

    /// <summary>
    /// Renderer for the Furs, EyeColor and FacePaint types: restores the three committed material
    /// textures, rebuilds the item groups from committed data, then overrides one material with the
    /// previewed element. Furs use avatarMatTelo with materialID2, EyeColor eyesMat with
    /// materialID, FacePaint avatarFacepaint with materialID5.
    /// </summary>
    public void ViewElementMaterialObject(int categoryIndex, int elementIndex) {
        VratiPrethodnoKrznoIOci();
        ResetOtherParts();

        if (dogArray[categoryIndex].categoryType == Category.Type.Furs) {
            avatarMatTelo.mainTexture = Resources.Load(pathToResourcesFursTelo + dogArray[categoryIndex].elements[elementIndex].materialID2.ToString()) as Texture2D;
        } else if (dogArray[categoryIndex].categoryType == Category.Type.EyeColor) {
            eyesMat.mainTexture = Resources.Load(pathToResourcesEyes + dogArray[categoryIndex].elements[elementIndex].materialID.ToString()) as Texture2D;
        } else if (dogArray[categoryIndex].categoryType == Category.Type.FacePaint) {
            avatarFacepaint.mainTexture = Resources.Load(pathToResourcesFacePaint + dogArray[categoryIndex].elements[elementIndex].materialID5.ToString()) as Texture2D;
        }
    }

    /// <summary>
    /// Renderer for the Costumes type: hides categories 3, 4, 6, 7, 8 and 2 and clears their
    /// textures (category 4's textures are not cleared here), then shows the costume and loads its
    /// style textures. The hiding happens regardless of the index passed in.
    /// </summary>
    public void ViewElementCostumeObject(int categoryIndex, int elementIndex) {
        VratiPrethodnoKrznoIOci();

        for (int i = 0; i < dogArray[3].elements.Length; i++) {
            for (int pom = 0; pom < dogArray[3].elements[i].partsOfCostumes.Length; pom++) {
                dogArray[3].elements[i].partsOfCostumes[pom].SetActive(false);
            }
        }

        for (int i = 0; i < dogArray[4].elements.Length; i++) {
            for (int pom = 0; pom < dogArray[4].elements[i].partsOfCostumes.Length; pom++) {
                dogArray[4].elements[i].partsOfCostumes[pom].SetActive(false);
            }
        }

        for (int i = 0; i < dogArray[6].elements.Length; i++) {
            for (int pom = 0; pom < dogArray[6].elements[i].partsOfCostumes.Length; pom++) {
                dogArray[6].elements[i].partsOfCostumes[pom].SetActive(false);
                if (dogArray[6].elements[i].matCipele != null) {
                    dogArray[6].elements[i].matCipele.mainTexture = null;
                }
            }
        }

        for (int i = 0; i < dogArray[7].elements.Length; i++) {
            for (int pom = 0; pom < dogArray[7].elements[i].partsOfCostumes.Length; pom++) {
                dogArray[7].elements[i].partsOfCostumes[pom].SetActive(false);

                if (dogArray[7].elements[i].matMajica != null) {
                    dogArray[7].elements[i].matMajica.mainTexture = null;
                }
            }
        }

        for (int i = 0; i < dogArray[8].elements.Length; i++) {
            for (int pom = 0; pom < dogArray[8].elements[i].partsOfCostumes.Length; pom++) {
                dogArray[8].elements[i].partsOfCostumes[pom].SetActive(false);

                if (dogArray[8].elements[i].matHaljina != null) {
                    dogArray[8].elements[i].matHaljina.mainTexture = null;
                }
            }
        }

        // matHaljina is cleared on every costume element before the chosen one is loaded.
        for (int i = 0; i < dogArray[2].elements.Length; i++) {
            for (int pom = 0; pom < dogArray[2].elements[i].partsOfCostumes.Length; pom++) {
                dogArray[2].elements[i].partsOfCostumes[pom].SetActive(false);
            
                if (dogArray[2].elements[i].matHaljina != null) {
                    dogArray[2].elements[i].matHaljina.mainTexture = null;
                }
            }
        }

        // The parts are switched on only for category 2, so a Costumes-type category at another
        // index ends up with everything hidden, apart from any style textures loaded below.
        if (categoryIndex == 2) {
           for (int i = 0; i < dogArray[categoryIndex].elements[elementIndex].partsOfCostumes.Length; i++) {
                dogArray[categoryIndex].elements[elementIndex].partsOfCostumes[i].SetActive(true);
            }
            // Sve belo da se moze i na haljini manuelno promeni boja
            ColorElementToWhite(categoryIndex, elementIndex);
        }

        if (dogArray[categoryIndex].elements[elementIndex].hasDiferentStyles) {
            if (dogArray[categoryIndex].elements[elementIndex].matHaljina != null) {
                // costumeSelected reflects the committed state, not the preview: previewing a
                // costume while none is committed loads materialID from the OutFits folder, and
                // from the costume folder once one is committed.
                if (costumeSelected) {
                    dogArray[categoryIndex].elements[elementIndex].matHaljina.mainTexture =  Resources.Load(pathToResourcesCostumes + dogArray[categoryIndex].elements[elementIndex].materialID) as Texture2D;
                } else {
                    dogArray[categoryIndex].elements[elementIndex].matHaljina.mainTexture =  Resources.Load(pathToResourcesOutFits + dogArray[categoryIndex].elements[elementIndex].materialID) as Texture2D;
                }
            }

            if (dogArray[categoryIndex].elements[elementIndex].matFrizura != null) {
                dogArray[categoryIndex].elements[elementIndex].matFrizura.mainTexture =  Resources.Load(pathToResourcesFrizure + dogArray[categoryIndex].elements[elementIndex].materialID4) as Texture2D;
            }

            if (dogArray[categoryIndex].elements[elementIndex].matCipele != null) {
                dogArray[categoryIndex].elements[elementIndex].matCipele.mainTexture =  Resources.Load(pathToResourcesCipele + dogArray[categoryIndex].elements[elementIndex].materialID2) as Texture2D;
            }

            if (dogArray[categoryIndex].elements[elementIndex].matMajica != null) {
                dogArray[categoryIndex].elements[elementIndex].matMajica.mainTexture =  Resources.Load(pathToResourcesOutFits + dogArray[categoryIndex].elements[elementIndex].materialID3) as Texture2D;
            }
        }
    }

    public int getDefaultColorIndex(int categoryIndex, int elementIndex) {
        return dogArray[categoryIndex].elements[elementIndex].defaultColorIndex;
    }

    /// <summary>
    /// Reads the current element of the current category; for category indexes 2 and up with
    /// nothing current, element 0 is used.
    /// </summary>
    public bool ReturnIsColorableElement() {
        return dogArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(
            getCurrentCategoryIndex())].colorable;
    }

    /// <summary>
    /// Resets only the tint of matHaljina; its texture is left as it is.
    /// </summary>
    public void ColorElementToWhite(int categoryIndex, int elementIndex) {
		if (dogArray[categoryIndex].elements[elementIndex].matHaljina != null) {
			dogArray[categoryIndex].elements[elementIndex].matHaljina.color = Color.white;
		}
    }

    public int getCurrentCategoryIndex() {
        return currentCategoryIndex;
    }

    /// <summary>
    /// Acts only on OutFits-type categories. Both colorable and coloredDress elements get
    /// matHaljina tinted with palette.list[palletteColorIndex], others go back to white; the index
    /// must lie within the palette, e.g. 0 to 7 for eight colors, and matHaljina is not
    /// null-checked in the tint branches.
    /// </summary>
    public void ColorElement(int categoryIndex,int elementIndex, int palletteColorIndex) {
        // Outfits
        if (dogArray[categoryIndex].categoryType == Category.Type.OutFits) {
            if (dogArray[categoryIndex].elements[elementIndex].colorable) {
                dogArray[categoryIndex].elements[elementIndex].matHaljina.color = palette.list[palletteColorIndex];
            } else if (dogArray[categoryIndex].elements[elementIndex].coloredDress) {
                dogArray[categoryIndex].elements[elementIndex].matHaljina.color = palette.list[palletteColorIndex];
            } else {
                ColorElementToWhite(categoryIndex, elementIndex);
            }
        }
    }

    public int getCurrentColorIndex(int categoryIndex, int elementIndex) {
        return dogArray[categoryIndex].elements[elementIndex].currentColorIndex;
    }


    public int getColorIndexForSpecificDress(int categoryIndex, int elementIndex) {
        return dogArray[categoryIndex].elements[elementIndex].colorIndexSpecificDress;
    }


    /// <summary>
    /// Stores the choice in memory and under a per-element key; category 3, element 5 and color 2
    /// write 2 to "colorActiveCharacterC3E5".
    /// </summary>
    public void setCurrentColorIndex(int categoryIndex, int elementIndex, int colorIndex) {
        dogArray[categoryIndex].elements[elementIndex].currentColorIndex = colorIndex;
        PlayerPrefs.SetInt("colorActiveCharacterC" + categoryIndex.ToString() + "E" + elementIndex.ToString(), colorIndex);
    }

    /// <summary>
    /// These three length queries ignore their arguments and return the shared palette size.
    /// </summary>
    public int getColorPaletteLengthForCurrentElement(int elementIndex) {
        return palette.list.Length;
    }

    public int getColorPaletteLengthForNextElement(int categoryIndex) {
        return palette.list.Length;
    }

    public int getColorPaletteLengthForPreviousElement(int categoryIndex) {
        return palette.list.Length;
    }

    public void ResetujeIndekse() {
        lastCategoryNext = -1;
        lastCategoryPrev = -1;
    }

    /// <summary>
    /// nextElementIndex holds a sortEl position and finalNextElementIndex an array index; as fields
    /// they persist, so when a scan finds nothing the previous call's result is returned again (0
    /// before any call).
    /// </summary>
    private int nextElementIndex;
    private int finalNextElementIndex;
    /// <summary>
    /// Moves forward in sortEl order, not array order. It takes the current element's sortEl plus
    /// one, wraps past the last position to 0, then scans upward for the element holding each
    /// position. Example: sortEl values [2, 0, 3, 1] with current element 0 give position 3, which
    /// is array index 2; from element 2 the position wraps to 0, giving array index 1.
    /// </summary>
    public int getNextElementIndex(int categoryIndex) {
        nextElementIndex = dogArray[categoryIndex].elements[getCurrentElementIndex(categoryIndex)].sortEl;
        nextElementIndex++;
        Debug.Log("Next element index : " + nextElementIndex);

        // The wrap assumes sortEl values run from 0 to Length-1; both branches of the category
        // test give the same result.
        if (nextElementIndex > dogArray[categoryIndex].elements.Length - 1) {
            if (categoryIndex == 2) {
                nextElementIndex = 0;
            }else {
                nextElementIndex =  0;
            }
        }

        Debug.Log("Next element index 2: " + nextElementIndex);

        // The stored key switches behavior: once it exists, any element may be landed on and
        // maskaZaItem flags an unbought PremiumChestCode element; without it, PremiumChestCode
        // elements are skipped and the best-look notification is toggled instead.
        if (PlayerPrefs.HasKey("PokupioNagradaZa7dana")) {
            for (int i = nextElementIndex; i < dogArray[categoryIndex].elements.Length; i++) {
                int indexPom = 0;
                bool foundit = false;
                // Linear search for the element holding sort position i, so each step costs one
                // pass over the category.
                for (int a = 0; a < dogArray[categoryIndex].elements.Length; a++) {
                    if (dogArray[categoryIndex].elements[a].sortEl == i) {
                        indexPom = a;
                        foundit = true;
                        break;
                    }
                }
                Debug.Log("sortIndeks pokupio 7 dana je : " + indexPom);

                if (foundit) {
                    foundit = false;
                    finalNextElementIndex = indexPom;
                    nextElementIndex = i;
                    break;
                }
            }

            if (dogArray[categoryIndex].elements[finalNextElementIndex].tipOtklj == Constants.DayType.PremiumChestCode && dogArray[categoryIndex].elements[finalNextElementIndex].bought == false) {
                maskaZaItem.SetActive(true);
            } else {
                maskaZaItem.SetActive(false);
            }

            Debug.Log("finalNextElementIndex pokupio 7 dana je : " + finalNextElementIndex);
            return finalNextElementIndex;
        } else {
            for (int i = nextElementIndex; i < dogArray[categoryIndex].elements.Length; i++) {

                // indexPom stays 0 when no element holds position i, so element 0 is tested in
                // that case; if every remaining position is PremiumChestCode, the scan ends
                // without wrapping and the stale field is returned.
                int indexPom = 0;
                for (int a = 0; a < dogArray[categoryIndex].elements.Length; a++) {
                    if (dogArray[categoryIndex].elements[a].sortEl == i) {
                        indexPom = a;
                        break;
                    }
                }
                
                Debug.Log("sortIndeks je : " + indexPom);
                if (dogArray[categoryIndex].elements[indexPom].tipOtklj != Constants.DayType.PremiumChestCode) {
                    finalNextElementIndex = indexPom;
                    nextElementIndex = i;
                    break;
                }
            }

            if (dogArray[categoryIndex].elements[finalNextElementIndex].bestLookReward && dogArray[categoryIndex].elements[finalNextElementIndex].bought == false) {
                bestLookRewardNotification.SetActive(true);
            } else {
                bestLookRewardNotification.SetActive(false);
            }

            Debug.Log("finalNextElementIndex: " + finalNextElementIndex);
            return finalNextElementIndex;
        }
    }

    private int prevElementIndex;
    private int finalPrevElementIndex;
    /// <summary>
    /// Mirror of getNextElementIndex: takes the current sortEl minus one, wraps below 0 to
    /// Length-1, and scans downward with the same key-dependent rules. Example with sortEl [2, 0,
    /// 3, 1]: from element 1 (sortEl 0) the position wraps to 3, giving array index 2.
    /// </summary>
    public int getPreviousElementIndex(int categoryIndex) {
        prevElementIndex = dogArray[categoryIndex].elements[getCurrentElementIndex(categoryIndex)].sortEl;
        prevElementIndex--;

        if (categoryIndex == 2) {
            if (prevElementIndex < 0) {
                prevElementIndex = dogArray[categoryIndex].elements.Length - 1;
            }
        } else {
            if (prevElementIndex < 0) {
                prevElementIndex = dogArray[categoryIndex].elements.Length - 1;
            }
        }

        if (PlayerPrefs.HasKey("PokupioNagradaZa7dana")) {
            for (int i = prevElementIndex; i >= 0; i--) {
                int indexPom = 0;
                bool foundit = false;
                for (int a = 0; a < dogArray[categoryIndex].elements.Length; a++) {
                    if (dogArray[categoryIndex].elements[a].sortEl == i) {
                        indexPom = a;
                        foundit = true;
                        break;
                    }
                }
                if (foundit) {
                    foundit = false;
                    finalPrevElementIndex = indexPom;
                    prevElementIndex = i;
                    break;
                }
            }

            if (dogArray[categoryIndex].elements[finalPrevElementIndex].tipOtklj == Constants.DayType.PremiumChestCode && dogArray[categoryIndex].elements[finalPrevElementIndex].bought == false) {
                maskaZaItem.SetActive(true);
            }else {
                maskaZaItem.SetActive(false);
            }

            return finalPrevElementIndex;
        } else {

            // Scanning stops at position 0 without wrapping, so a run of PremiumChestCode elements
            // at the start of the order returns the previous result.
            for (int i = prevElementIndex; i >= 0; i--) {
                int indexPom = 0;
                for (int a = 0; a < dogArray[categoryIndex].elements.Length; a++) {
                    if (dogArray[categoryIndex].elements[a].sortEl == i) {
                        indexPom = a;
                        break;
                    }
                }

                if (dogArray[categoryIndex].elements[indexPom].tipOtklj != Constants.DayType.PremiumChestCode) {
                    finalPrevElementIndex = indexPom;
                    prevElementIndex = i;
                    break;
                }
            }

            if (dogArray[categoryIndex].elements[finalPrevElementIndex].bestLookReward && dogArray[categoryIndex].elements[finalPrevElementIndex].bought == false) {
                bestLookRewardNotification.SetActive(true);
            } else {
                bestLookRewardNotification.SetActive(false);
            }

            return finalPrevElementIndex;
        }
    }

    /// <summary>
    /// Returns a new array copied from the shared palette; the category and element arguments do
    /// not change the result.
    /// </summary>
    public Color[] getColorsForElement(int categoryIndex, int elementIndex) {
        Color[] toReturn = new Color[getColorPaletteLengthForCurrentElement(elementIndex)];

        for (int i = 0; i < getColorPaletteLengthForCurrentElement(elementIndex); i++) {
            toReturn[i] = palette.list[i];
        }

        return toReturn;
    }

    /// <summary>
    /// True for unlock types earned outside the level path: the three chest types, the two install
    /// types and the Day5 to Day30 types.
    /// </summary>
    bool IsElementGetNotOnLevel(int cat, int index) {
        if (dogArray[cat].elements[index].tipOtklj == Constants.DayType.Chest1 ||
            dogArray[cat].elements[index].tipOtklj == Constants.DayType.Chest2 ||
            dogArray[cat].elements[index].tipOtklj == Constants.DayType.Chest3 ||
            dogArray[cat].elements[index].tipOtklj == Constants.DayType.InstallGame1 ||
            dogArray[cat].elements[index].tipOtklj == Constants.DayType.InstallGame2 ||
            dogArray[cat].elements[index].tipOtklj == Constants.DayType.Day5 ||
            dogArray[cat].elements[index].tipOtklj == Constants.DayType.Day10 ||
            dogArray[cat].elements[index].tipOtklj == Constants.DayType.Day15 ||
            dogArray[cat].elements[index].tipOtklj == Constants.DayType.Day20 ||
            dogArray[cat].elements[index].tipOtklj == Constants.DayType.Day25 ||
            dogArray[cat].elements[index].tipOtklj == Constants.DayType.Day30) {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Views the first element in array order with boolNew set, clearing the flag first; when none
    /// is flagged nothing happens.
    /// </summary>
    public void ViewNextNewElement(int categoryIndex) {
        for (int i = 0; i < dogArray[categoryIndex].elements.Length; i++) {
            if (dogArray[categoryIndex].elements[i].boolNew) {
                dogArray[categoryIndex].elements[i].boolNew = false;
                ViewElement(categoryIndex, i);
                return;
            }
        }
    }

    /// <summary>
    /// Uses the same unseen rule as the badge count and previews the first match in array order;
    /// ViewElement then marks it seen if its type and level allow, so repeated calls walk through
    /// the unseen elements.
    /// </summary>
    public void ViewNextUnseenElement(int categoryIndex) {
        for (int i = 0; i < dogArray[categoryIndex].elements.Length; i++) {
            if (dogArray[categoryIndex].elements[i].seen == false && Constants.level >= dogArray[categoryIndex].elements[i].unlockAtLvl && dogArray[categoryIndex].elements[i].unlockAtLvl >= 1) {
                ViewElement(categoryIndex, i);
                return;
            }
            else if (dogArray[categoryIndex].elements[i].unlockAtLvl == 0 && dogArray[categoryIndex].elements[i].seen == false && dogArray[categoryIndex].elements[i].bought == true) {
                ViewElement(categoryIndex, i);
                return;
            }
        }
    }


    /// <summary>
    /// Navigation and preview in one call; the index query also toggles maskaZaItem or the
    /// best-look notification.
    /// </summary>
    public void ViewNextElement(int categoryIndex) {
        ViewElement(categoryIndex, getNextElementIndex(categoryIndex));
    }

    public void ViewPrevElement(int categoryIndex) {
        ViewElement(categoryIndex, getPreviousElementIndex(categoryIndex));
    }

    /// <summary>
    /// Marks bought every element in every category whose tipOtklj equals the given type, then
    /// rewrites all bought arrays to PlayerPrefs.
    /// </summary>
    public void SetItemsUnlocked(Constants.DayType kojiDan) {
        for (int k = 0; k < dogArray.Length; k++) {
            for (int i = 0; i < dogArray[k].elements.Length; i++) {
                if (dogArray[k].elements[i].tipOtklj == kojiDan) {
                    dogArray[k].elements[i].bought = true;
                }
            }
        }
        SetBoughtElements();
    }

    /// <summary>
    /// Marks every element bought and persists; UnlockItemsAfter7Days and UnlockItemsChestCode
    /// below do the same for a single unlock type.
    /// </summary>
    public void UnlockAllItems() {
        for (int k = 0; k < dogArray.Length; k++) {
            for (int i = 0; i < dogArray[k].elements.Length; i++) {
                dogArray[k].elements[i].bought = true;
            }
        }
        SetBoughtElements();
    }

    public void UnlockItemsAfter7Days() {
        for (int k = 0; k < dogArray.Length; k++) {
            for (int i = 0; i < dogArray[k].elements.Length; i++) {
                if (dogArray[k].elements[i].tipOtklj == Constants.DayType.PremiumChes7Days) {
                    dogArray[k].elements[i].bought = true;
                }
            }
        }
        SetBoughtElements();
    }

    public void UnlockItemsChestCode() {
        for (int k = 0; k < dogArray.Length; k++) {
            for (int i = 0; i < dogArray[k].elements.Length; i++) {
                if (dogArray[k].elements[i].tipOtklj == Constants.DayType.PremiumChestCode) {
                    dogArray[k].elements[i].bought = true;
                }
            }
        }
        SetBoughtElements();
    }

    /// <summary>
    /// Price in diamonds for the current element: missing levels times
    /// Constants.cenaNivoaUDijamantima plus the base price, rounded up to the next ten. Example
    /// with a level cost of 10: a Diamonds element priced 25, unlockAtLvl 7 at level 5 gives
    /// 2*10+25 = 45, and 45 % 10 = 5 adds 5 for 50. A total already a multiple of ten still gains
    /// ten, so 40 becomes 50.
    /// </summary>
    public int getCurrentElementPriceDiamonds() {
        if (dogArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj == Constants.DayType.Diamonds) {
            int cenaElementa = dogArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].price;
            int trenutniLevel = dogArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].unlockAtLvl;
            int razlikaLevela = trenutniLevel - Constants.level;
            // Clamping keeps an element already reached from getting a discount; at or above its
            // level only the base price counts.
            if (razlikaLevela < 0) {
                razlikaLevela = 0;
            }
            int novaCena = razlikaLevela * Constants.cenaNivoaUDijamantima + cenaElementa;

            // Cena se zaokruzuje na sledecu deseticu
            int deljeno = novaCena % 10;
            int uvecano = 10 - deljeno;
            novaCena = novaCena + uvecano;
            return novaCena;
        } else {
            int cenaElementa = dogArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].price;
            int trenutniLevel = dogArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].unlockAtLvl;
            int razlikaLevela = trenutniLevel - Constants.level;
            if (razlikaLevela < 0) {
                razlikaLevela = 0;
            }

            // u koinima, treba prvo konvertovati koins u diamonds
            cenaElementa = (int)((float)cenaElementa / (float)Constants.cenaDijamantaUKoinima);

            int novaCena = razlikaLevela * Constants.cenaNivoaUDijamantima + cenaElementa;

            // Cena se zaokruzuje na sledecu deseticu
            int deljeno = novaCena % 10;
            int uvecano = 10 - deljeno;
            novaCena = novaCena + uvecano;

            return novaCena;
        }
    }

    /// <summary>
    /// Setting unlockAtLvl to 1 makes the level checks pass for any level of 1 or more; the change
    /// is in memory only.
    /// </summary>
    public void setCurrentElementUnlockedNow() {
        dogArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].unlockAtLvl = 1;
    }

    public bool HasBestLookReward() {
        if (dogArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].bestLookReward) {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Hides the notification only when the current element is already bought.
    /// </summary>
    public void RemoveBestLookRewardNotif() {
        if (dogArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].bought) {
                bestLookRewardNotification.SetActive(false);
        }
    }

    public bool BoughtElementHasBestLookReward(int categoryIndex, int elementIdex) {
        if (dogArray[categoryIndex].elements[elementIdex].bestLookReward) {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Holds the reward of the last viewed element that had one; starts at 0 and is not cleared
    /// when a later element has no reward.
    /// </summary>
    private int bestLookRewardCoins;
    public void ReturnBestLookRewardCoins(int categoryIndex, int elementIdex) {
        if (dogArray[categoryIndex].elements[elementIdex].bestLookReward) {
            bestLookRewardCoins = dogArray[categoryIndex].elements[elementIdex].coinsReward;
        }
    }

    public int BestLookRewardCoins() {
        return bestLookRewardCoins;
    }

    /// <summary>
    /// Clears bought on every element that is not active, in memory only; the committed element of
    /// each category keeps its bought flag.
    /// </summary>
    public void LockAllItems() {
        for (int k = 0; k < dogArray.Length; k++) {
            for (int i = 0; i < dogArray[k].elements.Length; i++) {
                if (dogArray[k].elements[i].active == false) {
                    dogArray[k].elements[i].bought = false;
                }
            }
        }
    }

    /// <summary>
    /// First element flagged current. When none is, categories 2 and up fall back to element 0,
    /// while categories 0 and 1 return 1000, which ViewElement maps to 0 and SetActiveProp treats
    /// as "none".
    /// </summary>
    public int getCurrentElementIndex(int categoryIndex) {
        for (int i = 0; i < dogArray[categoryIndex].elements.Length; i++) {
            if (dogArray[categoryIndex].elements[i].current == true) {
                return i;
            }
        }

        if (categoryIndex >= 2) {
            return 0;
        }

        return 1000;
    }

    /// <summary>
    /// Same search over the active flag with the same fallbacks; element 0 therefore stands for
    /// "nothing committed" in categories 2 and up.
    /// </summary>
    public int getActiveElementIndex(int categoryIndex) {
        for (int i = 0; i < dogArray[categoryIndex].elements.Length; i++) {
            if (dogArray[categoryIndex].elements[i].active == true) {
                return i;
            }
        }

        if (categoryIndex >= 2) {
            return 0;
        }

        return 1000;
    }

    /// <summary>
    /// Commits the previewed element of a category: saves it under "characterActive" plus the
    /// index, saves its color for OutFits types, then renders it and marks it active. Committing 3,
    /// 4, 6, 7 or 8 stores 0 for the costume and clears its active flags; committing 2 does the
    /// same for 3, 4, 6, 7 and 8; other categories touch only themselves.
    /// </summary>
    public void SetActiveDataForCategory(int categoryIndex) {
        Debug.Log("Zobe SetActiveDataForCategory - kad se kupi nesto ili vec kupljeno: " + categoryIndex);
        // Kod svega osim kosutma se resetuje kostim
        if (categoryIndex == 3 || categoryIndex == 4 || categoryIndex == 6   || categoryIndex == 7  || categoryIndex == 8) {
            PlayerPrefs.SetInt("characterActive" + 2.ToString(), 0);
            SetActiveProp(2, 1000);
        } else if (categoryIndex == 2) {
            PlayerPrefs.SetInt("characterActive" + 3.ToString(), 0);
            PlayerPrefs.SetInt("characterActive" + 4.ToString(), 0);
            PlayerPrefs.SetInt("characterActive" + 6.ToString(), 0);
            PlayerPrefs.SetInt("characterActive" + 7.ToString(), 0);
            PlayerPrefs.SetInt("characterActive" + 8.ToString(), 0);

            SetActiveProp(3, 1000);
            SetActiveProp(4, 1000);
            SetActiveProp(6, 1000);
            SetActiveProp(7, 1000);
            SetActiveProp(8, 1000);
        }

        // The saved value is read back by GetActiveData; for category 2 a stored 0 also sets
        // costumeSelected to false there.
        PlayerPrefs.SetInt("characterActive" + categoryIndex.ToString(), getCurrentElementIndex(categoryIndex));
        if (dogArray[categoryIndex].categoryType == Category.Type.OutFits) {
            PlayerPrefs.SetInt("colorActiveCharacterC" + categoryIndex.ToString() + "E" + getCurrentElementIndex(categoryIndex).ToString(), dogArray[categoryIndex].elements[getCurrentElementIndex(categoryIndex)].currentColorIndex);
        }

        // The current element is rendered and marked active, matching the value saved above.
        SetElement(categoryIndex, getCurrentElementIndex(categoryIndex));
    }

    /// <summary>
    /// ViewElement runs first because its renderers restore other categories from the active flags
    /// and it sets current; the active flag for this category is set afterwards.
    /// </summary>
    public void SetElement(int categoryIndex, int elementIndex) {
        ViewElement(categoryIndex, elementIndex);
        SetActiveProp(categoryIndex, elementIndex);
    }

    /// <summary>
    /// Leaves at most one element active; 1000 clears the whole category without choosing any.
    /// Nothing is written to PlayerPrefs here.
    /// </summary>
    public void SetActiveProp(int categoryIndex, int elementIndex) {
        for (int i = 0; i < dogArray[categoryIndex].elements.Length; i++) {
            dogArray[categoryIndex].elements[i].active = false;
        }

        if (elementIndex != 1000) {
            dogArray[categoryIndex].elements[elementIndex].active = true;
            Debug.Log("SetActiveProp  kostim: " + categoryIndex + " : " + elementIndex);
        }
    }

    /// <summary>
    /// Restores the committed look: costumeSelected from the saved costume key (0 means none), then
    /// every category from the last index down to 0 through SetElement, defaulting to the in-memory
    /// active index when no key exists. Lower indexes render last, so any material-type category
    /// among them runs ResetOtherParts, which rebuilds the item groups from the active flags set by
    /// earlier iterations.
    /// </summary>
    public void GetActiveData() {
        int kostim = PlayerPrefs.GetInt("characterActive" + 2.ToString(), 0);
        if (kostim != 0) {
            costumeSelected = true;
        } else {
            costumeSelected = false;
        }

        Debug.Log("GetActiveData dressup-Kostim na ulazu: " + costumeSelected);
        for (int i = (dogArray.Length - 1); i >= 0; i--) {
            SetElement(i, PlayerPrefs.GetInt("characterActive" + i.ToString(), getActiveElementIndex(i)));
        }
        // Runs after restoring so the count uses the seen flags ViewElement may have set.
        SetNewElementsBadgeMainInterface();
    }

    public void ResetCategory(int categoryIndex) {
        Debug.Log("ResetCategory " + categoryIndex);
    }

    /// <summary>
    /// The text comes from the localization component using the element's localizationIndex.
    /// </summary>
    public string GetElementName(int categoryIndex, int elementIndex) {
        return dressLocalization.VratiMiTekstBezEntera(dogArray[categoryIndex].elements[elementIndex].localizationIndex);
    }

    public string GetCurrentElementName() {
        return dressLocalization.VratiMiTekstBezEntera(
            dogArray[getCurrentCategoryIndex()].elements[
                getCurrentElementIndex(
                    getCurrentCategoryIndex()
                )
            ].localizationIndex
        );
    }

    /// <summary>
    /// True when the element being previewed is also the committed one.
    /// </summary>
    public bool IsCurrentElementSelected() {
        if (dogArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].active == true) {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Returns false as soon as the level is reached, and for premium elements not yet bought;
    /// otherwise it is locked when priced at 0 or more, not bought and not a premium chest type.
    /// Example at level 4: unlockAtLvl 10, price 100, unbought Diamonds element gives true; once
    /// bought, false.
    /// </summary>
    public bool IsCurrentElementLocked() {
        if (dogArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].unlockAtLvl <= Constants.level) {
            return false;
        }
        if (dogArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].premium == true && dogArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].bought == false) {
            return false;
        }
        // Da nije za kovce i da nije(za slaganje)
        if (dogArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].price >= 0 && dogArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].bought == false && dogArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj != Constants.DayType.PremiumChes7Days && dogArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj != Constants.DayType.PremiumChestCode) {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Whether the current element can be committed. For level-gated types other than Video
    /// (unlockAtLvl from 1 up to the level) it is refused for premium elements outside the full
    /// game and for priced elements not bought. For everything else (unlockAtLvl 0, above the
    /// level, or Video) only bought elements qualify; e.g. unlockAtLvl 0 and price 0 gives false
    /// until bought.
    /// </summary>
    public bool IsCurrentElementSelect() {
        if (dogArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].unlockAtLvl <= Constants.level && (dogArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].unlockAtLvl != 0) && dogArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj != Constants.DayType.Video) {
            if (dogArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].premium == true && Constants.fullGame == false) {
                return false;
            }
            // Da nije za kovce i da nije(za slaganje) i da nije za video
            if (dogArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].price > 0 && dogArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].bought == false) {
                return false;
            }
            return true;
        } else {
            if (dogArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].bought) {
                return true;
            }
        }
        return false;
    }

    public bool IsCurrentElementPremium() {
        return false;
    }

    public Constants.DayType tipKovcega() {
        return dogArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj;
     }

    /// <summary>
    /// True only for unbought elements whose unlock type is one of the daily-reward types; bought
    /// ones return false so the reward prompt disappears.
    /// </summary>
    public bool IsCurrentElementForDialyBonus() {
        // 5, 10, 15, 20, 25, 30
        if (dogArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj == Constants.DayType.Day5 ||
        dogArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj == Constants.DayType.Day10 ||
        dogArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj == Constants.DayType.Day15 ||
        dogArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj == Constants.DayType.Day20 ||
        dogArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj == Constants.DayType.Day25 ||
        dogArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj == Constants.DayType.Day30) {
            if (dogArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].bought == false) {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// True for an unbought element tied to either install type.
    /// </summary>
    public bool IsCurrentElementForInstallGame() {
        if (dogArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj == Constants.DayType.InstallGame1 ||
                dogArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj == Constants.DayType.InstallGame2) {
            if (dogArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].bought == false) {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Unlike the chest queries, this one also requires the level to be reached.
    /// </summary>
    public bool IsCurrentElementForVideo() {
        if (dogArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj == Constants.DayType.Video && dogArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].bought == false && dogArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].unlockAtLvl <= Constants.level) {
            return true;
        }
        return false;
    }

    public bool IsCurrentElementForPremiumChestCode() {
        if (dogArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj == Constants.DayType.PremiumChestCode && dogArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].bought == false) {
            return true;
        }
        return false;
    }

    public bool IsCurrentElementForPremiumChest7Days() {
        if (dogArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj == Constants.DayType.PremiumChes7Days && dogArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].bought == false) {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Coin purchase check: positive price, not bought, level reached, and not a Diamonds or Video
    /// type. IsCurrentElementBuyableForDiamonds uses the same test but requires the Diamonds type,
    /// so at most one of the two is true.
    /// </summary>
    public bool IsCurrentElementBuyable() {
        if (dogArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].price > 0 && dogArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].bought == false && dogArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].unlockAtLvl <= Constants.level && dogArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj != Constants.DayType.Diamonds && dogArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj != Constants.DayType.Video) {
            return true;
        }
        return false;
    }

    public bool IsCurrentElementBuyableForDiamonds() {
        if (dogArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].price > 0 && dogArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].bought == false && dogArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].unlockAtLvl <= Constants.level && dogArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj == Constants.DayType.Diamonds) {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Marks the current element bought and then persists seen and bought flags with an explicit
    /// PlayerPrefs.Save.
    /// </summary>
    public void SetCurrentElementBought() {
        dogArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].bought = true;
        SetOnEnd();
    }

    public int getCurrentElementPrice() {
        return dogArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].price;
    }

    public int getCurrentElementUnlockLvl() {
        return dogArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].unlockAtLvl;
    }

    public void UnlockAllUntilLvl(int lvl) {
    }

    /// <summary>
    /// Loads each category's stored seen array from "characterSeen" plus the index. Only stored
    /// true values are copied, so a stored false never clears a flag already true in memory, while
    /// elements beyond the stored length are forced to unseen.
    /// </summary>
    public void GetNotSeenObj() {
        for (int i = 0; i < dogArray.Length; i++) {
            bool[] isAvailable = PlayerPrefsX.GetBoolArray("characterSeen" + i.ToString(), false, dogArray[i].elements.Length);

            for (int pom = 0; pom < dogArray[i].elements.Length; pom++) {
                if (pom < isAvailable.Length) {
                    if (isAvailable[pom]) {
                        dogArray[i].elements[pom].seen = isAvailable[pom];
                    }
                } else {
                    dogArray[i].elements[pom].seen = false;
                }
            }
        }
    }

    /// <summary>
    /// Writes every category's seen flags, one array per category, in element order; GetNotSeenObj
    /// reads them back by the same index.
    /// </summary>
    public void SetNotSeenObj() {
        for (int i = 0; i < dogArray.Length; i++) {
            bool[] isAvailable = new bool[dogArray[i].elements.Length];

            for (int pom = 0; pom < dogArray[i].elements.Length; pom++) {
                isAvailable[pom] = dogArray[i].elements[pom].seen;
            }

            PlayerPrefsX.SetBoolArray("characterSeen" + i.ToString(), isAvailable);
        }
    }

    /// <summary>
    /// Writes every category's bought flags under "boughtCharacter" plus the index; it does not
    /// call PlayerPrefs.Save, which SetOnEnd does.
    /// </summary>
    private void SetBoughtElements() {
        for (int i = 0; i < dogArray.Length; i++) {
            bool[] isAvailable = new bool[dogArray[i].elements.Length];

            for (int pom = 0; pom < dogArray[i].elements.Length; pom++) {
                isAvailable[pom] = dogArray[i].elements[pom].bought;
            }

        PlayerPrefsX.SetBoolArray("boughtCharacter" + i.ToString(), isAvailable);
        }
    }

    /// <summary>
    /// Like GetNotSeenObj, only true values are applied, but elements beyond the stored length keep
    /// their inspector value instead of being reset.
    /// </summary>
    private void GetBoughtElements() {
        for (int i = 0; i < dogArray.Length; i++) {
            bool[] isAvailable = PlayerPrefsX.GetBoolArray("boughtCharacter" + i.ToString(), false, dogArray[i].elements.Length);

            for (int pom = 0; pom < dogArray[i].elements.Length; pom++) {
                if (pom < isAvailable.Length) {
                    if (isAvailable[pom]) {
                        dogArray[i].elements[pom].bought = isAvailable[pom];
                    }
                }
            }
        }
    }

    /// <summary>
    /// Awake runs before OnEnable, so the variant prices and unlock types are in place before any
    /// state is loaded or priced.
    /// </summary>
    void Awake() {
        CheckABVersion();
    }

    /// <summary>
    /// When Constants.BTest is set, every element's tipOtklj and price are replaced by the B values
    /// in memory; otherwise the A values stay and a message is logged.
    /// </summary>
    void CheckABVersion() {
        if (Constants.BTest) {
        for (int i = 0; i < dogArray.Length; i++) {
             for (int pom = 0; pom < dogArray[i].elements.Length; pom++) {
                    dogArray[i].elements[pom].tipOtklj = dogArray[i].elements[pom].tipOtkljTestB;
                    dogArray[i].elements[pom].price = dogArray[i].elements[pom].priceTestB;
                }
            }
        } else {
            Debug.Log("Current Test Version is A");
        }
    }

    void Start() {
        if (FaceBookSoba) {
            return;
        }
    }

    void OnEnable() {
        if (FaceBookSoba) {
            return;
        }
        Debug.Log("****************** on enable dress character Logic *****************");

        // Seen and bought flags load before GetActiveData because its ViewElement calls mark
        // elements seen based on bought, and its badge update counts both.
        GetNotSeenObj();
        GetBoughtElements();
        GetActiveData();
    }

    /// <summary>
    /// Persistence point: resets the navigation fields, writes seen and bought arrays for all
    /// categories, then forces PlayerPrefs.Save.
    /// </summary>
    public void SetOnEnd() {
        lastCategoryNext = -1;
        lastCategoryPrev = -1;

        // proveri lock i unlock,i seen ostalo
        SetNotSeenObj();
        SetBoughtElements();

        PlayerPrefs.Save();
    }

    void PrintBoolArray(bool[] array) {
        string print = string.Empty;
        for (int i = 0; i < array.Length; i++) {
            print += " " + array[i].ToString();
        }
    }

    void OnApplicationPause(bool paused) {
        if (FaceBookSoba) {
            return;
        }
    }

    void OnDisable() {
    }

    /// <summary>
    /// Buys and commits in one step: the element becomes the only active and current one in its
    /// category, is marked seen and bought, everything is saved, and the choice is stored through
    /// the photo-room variant, which does not re-render. Example: buying element 4 of category 7
    /// stores 4 under "characterActive7" and 0 for the costume.
    /// </summary>
    public void BuyItem(int kategorija, int element) {
        Debug.Log("BuyItem: " + kategorija + " el: " + element);
        SetActiveProp(kategorija, element);
        for (int i = 0; i < dogArray[kategorija].elements.Length; i++) {
            dogArray[kategorija].elements[i].current = false;
        }

        dogArray[kategorija].elements[element].current = true;
        dogArray[kategorija].elements[element].seen = true;
        dogArray[kategorija].elements[element].bought = true;

        // proveri lock i unlock,i seen ostalo
        SetOnEnd();

        SetActiveDataForCategoryPhotoRoom(kategorija);
    }

    /// <summary>
    /// Saves the committed choice like SetActiveDataForCategory but without rendering, and with
    /// different exclusions: categories 3 to 9 reset the costume, while a costume resets 3, 4, 5, 6
    /// and 7.
    /// </summary>
    public void SetActiveDataForCategoryPhotoRoom(int categoryIndex) {
        Debug.Log("Zobe SetActiveDataForCategory - kad se kupi nesto ili vec kupljeno: " + categoryIndex);
        // Kod svega osim kosutma se resetuje kostim
        if (categoryIndex == 3 || categoryIndex == 4 || categoryIndex == 5 || categoryIndex == 6 || categoryIndex == 7 || categoryIndex == 8 || categoryIndex == 9) {
            PlayerPrefs.SetInt("characterActive" + 2.ToString(), 0);
            SetActiveProp(2, 1000);
        } else if (categoryIndex == 2) {
            PlayerPrefs.SetInt("characterActive" + 3.ToString(), 0);
            PlayerPrefs.SetInt("characterActive" + 4.ToString(), 0);
            PlayerPrefs.SetInt("characterActive" + 5.ToString(), 0);
            PlayerPrefs.SetInt("characterActive" + 6.ToString(), 0);
            PlayerPrefs.SetInt("characterActive" + 7.ToString(), 0);

            SetActiveProp(3, 1000);
            SetActiveProp(4, 1000);
            SetActiveProp(5, 1000);
            SetActiveProp(6, 1000);
            SetActiveProp(7, 1000);
        }

        PlayerPrefs.SetInt("characterActive" + categoryIndex.ToString(), getCurrentElementIndex(categoryIndex));
        if (dogArray[categoryIndex].categoryType == Category.Type.OutFits) {
            PlayerPrefs.SetInt("colorActiveCharacterC" + categoryIndex.ToString() + "E" + getCurrentElementIndex(categoryIndex).ToString(), dogArray[categoryIndex].elements[getCurrentElementIndex(categoryIndex)].currentColorIndex);
        }
    }

    public int ReturnPriceForItem(int kategorija, int element) {
        return dogArray[kategorija].elements[element].price;
    }

    /// <summary>
    /// The button code depends only on tipOtklj; any type other than Video or Diamonds gives the
    /// standard button.
    /// </summary>
    public int ReturnButtonType(int kategorija, int element) {
        int varijacija = 0; // 0 standardni za kupovinu ili poklon
        if (dogArray[kategorija].elements[element].tipOtklj == Constants.DayType.Video) {
            varijacija = 1; //video button
        } else if (dogArray[kategorija].elements[element].tipOtklj == Constants.DayType.Diamonds) {
            varijacija = 2; //dijamant button
        } else {
            varijacija = 0; // 0 standardni za kupovinu ili poklon
        }
        return varijacija;
    }

    // ocije,krzno,kostim,ourfit,naocare,frizura,cipele
    //-1 se ne menja,
    public void PodesiGarderobuZaFotoSobu(int ociIndex, int krznaIndex, int kostimIndex, int outfitIndex, int naocareIndex, int frizuraIndex, int cipelaIndex) {
        // Renders a full look from explicit indexes without touching active or current flags or
        // PlayerPrefs. Here the outfit comes from category 3, glasses from 4, hair from 5 and
        // shoes from 7, with 6, 8 and 9 only cleared. All of category 4 is hidden first regardless
        // of arguments.
        for (int pom = 0; pom < dogArray[4].elements.Length; pom++) {
            for (int i = 0; i < dogArray[4].elements[pom].partsOfCostumes.Length; i++) {
                dogArray[4].elements[pom].partsOfCostumes[i].SetActive(false);
            }
        }

        // ocije
        if (ociIndex != -1) {
            eyesMat.mainTexture = Resources.Load(pathToResourcesEyes + dogArray[0].elements[ociIndex].materialID.ToString()) as Texture2D;
        }

        // krzno
        if (krznaIndex != -1) {
            avatarMatTelo.mainTexture = Resources.Load(pathToResourcesFursTelo + dogArray[1].elements[krznaIndex].materialID2.ToString()) as Texture2D;
        }

        // A costume argument hides categories 3, 6, 7, 2 and 5, shows the costume in white and
        // always loads its textures from the costume folder, without consulting costumeSelected.
        if (kostimIndex != -1) {
            //Kostimi
            for (int i = 0; i < dogArray[3].elements.Length; i++) {
                for (int pom = 0; pom < dogArray[3].elements[i].partsOfCostumes.Length; pom++) {
                    dogArray[3].elements[i].partsOfCostumes[pom].SetActive(false);
                }
            }
            
            for (int i = 0; i < dogArray[6].elements.Length; i++) {
                for (int pom = 0; pom < dogArray[6].elements[i].partsOfCostumes.Length; pom++) {
                    dogArray[6].elements[i].partsOfCostumes[pom].SetActive(false);

                    if (dogArray[6].elements[i].matOgrlice != null) {
                        dogArray[6].elements[i].matOgrlice.mainTexture = null;
                    }
                }
            }

            for (int i = 0; i < dogArray[7].elements.Length; i++) {
                for (int pom = 0; pom < dogArray[7].elements[i].partsOfCostumes.Length; pom++) {
                    dogArray[7].elements[i].partsOfCostumes[pom].SetActive(false);

                    if (dogArray[7].elements[i].matCipele != null) {
                        dogArray[7].elements[i].matCipele.mainTexture = null;
                    }
                }
            }

            for (int i = 0; i < dogArray[2].elements.Length; i++) {
                for (int pom = 0; pom < dogArray[2].elements[i].partsOfCostumes.Length; pom++) {
                    dogArray[2].elements[i].partsOfCostumes[pom].SetActive(false);
                }
            }

            for (int i = 0; i < dogArray[5].elements.Length; i++) {
                for (int pom = 0; pom < dogArray[5].elements[i].partsOfCostumes.Length; pom++) {
                    dogArray[5].elements[i].partsOfCostumes[pom].SetActive(false);
                }
            }
            // Postavi kostim
            for (int i = 0; i < dogArray[2].elements[kostimIndex].partsOfCostumes.Length; i++) {
                dogArray[2].elements[kostimIndex].partsOfCostumes[i].SetActive(true);
            }

            // Sve belo da se moze i na haljini manuelno promeni boja
            ColorElementToWhite(2, kostimIndex);

            if (dogArray[2].elements[kostimIndex].hasDiferentStyles) {
                if (dogArray[2].elements[kostimIndex].matHaljina != null) {
                    dogArray[2].elements[kostimIndex].matHaljina.mainTexture =  Resources.Load(pathToResourcesCostumes + dogArray[2].elements[kostimIndex].materialID) as Texture2D;
                }

                if (dogArray[2].elements[kostimIndex].matFrizura != null) {
                    dogArray[2].elements[kostimIndex].matFrizura.mainTexture =  Resources.Load(pathToResourcesFrizure + dogArray[2].elements[kostimIndex].materialID4) as Texture2D;
                }

                if (dogArray[2].elements[kostimIndex].matCipele != null) {
                    dogArray[2].elements[kostimIndex].matCipele.mainTexture =  Resources.Load(pathToResourcesCipele + dogArray[2].elements[kostimIndex].materialID2) as Texture2D;
                }

                if (dogArray[2].elements[kostimIndex].matMajica != null) {
                    dogArray[2].elements[kostimIndex].matMajica.mainTexture =  Resources.Load(pathToResourcesOutFits + dogArray[2].elements[kostimIndex].materialID3) as Texture2D;
                }
            }
        }

        // An outfit argument clears categories 6 to 9, 3 and 2 (and 5 when a hair index is given),
        // then shows outfit element outfitIndex of category 3.
        if (outfitIndex != -1) {
            for (int i = 0; i < dogArray[6].elements.Length; i++) {
                for (int pom = 0; pom < dogArray[6].elements[i].partsOfCostumes.Length; pom++) {
                    dogArray[6].elements[i].partsOfCostumes[pom].SetActive(false);
                    
                    if (dogArray[6].elements[i].matOgrlice != null) {
                        dogArray[6].elements[i].matOgrlice.mainTexture = null;
                    }
                }
            }

            for (int i = 0; i < dogArray[7].elements.Length; i++) {
                for (int pom = 0; pom < dogArray[7].elements[i].partsOfCostumes.Length; pom++) {
                    dogArray[7].elements[i].partsOfCostumes[pom].SetActive(false);

                    if (dogArray[7].elements[i].matCipele != null) {
                        dogArray[7].elements[i].matCipele.mainTexture = null;
                    }
                }
            }
            for (int i = 0; i < dogArray[8].elements.Length; i++) {
                for (int pom = 0; pom < dogArray[8].elements[i].partsOfCostumes.Length; pom++) {
                    dogArray[8].elements[i].partsOfCostumes[pom].SetActive(false);
                    if (dogArray[8].elements[i].matMajica != null) {
                        dogArray[8].elements[i].matMajica.mainTexture = null;
                    }
                }
            }
            for (int i = 0; i < dogArray[9].elements.Length; i++) {
                for (int pom = 0; pom < dogArray[9].elements[i].partsOfCostumes.Length; pom++) {
                    dogArray[9].elements[i].partsOfCostumes[pom].SetActive(false);
                    if (dogArray[9].elements[i].matHaljina != null) {
                        dogArray[9].elements[i].matHaljina.mainTexture = null;
                    }
                }
            }

            for (int i = 0; i < dogArray[3].elements.Length; i++) {
                for (int pom = 0; pom < dogArray[3].elements[i].partsOfCostumes.Length; pom++) {
                    dogArray[3].elements[i].partsOfCostumes[pom].SetActive(false);
                }
            }

            for (int i = 0; i < dogArray[2].elements.Length; i++) {
                for (int pom = 0; pom < dogArray[2].elements[i].partsOfCostumes.Length; pom++) {
                    dogArray[2].elements[i].partsOfCostumes[pom].SetActive(false);
                }
            }

            if (frizuraIndex != -1) {
                for (int i = 0; i < dogArray[5].elements.Length; i++) {
                    for (int pom = 0; pom < dogArray[5].elements[i].partsOfCostumes.Length; pom++) {
                        dogArray[5].elements[i].partsOfCostumes[pom].SetActive(false);
                    }
                }
            }

            // Postavi outfit
            for (int i = 0; i < dogArray[3].elements[outfitIndex].partsOfCostumes.Length; i++) {
                dogArray[3].elements[outfitIndex].partsOfCostumes[i].SetActive(true);
            }

            // Poseban stil outfita prema kostimu
            if (dogArray[3].elements[outfitIndex].hasDiferentStyles) {
                if (dogArray[3].elements[outfitIndex].matHaljina != null) {
                    dogArray[3].elements[outfitIndex].matHaljina.mainTexture =  Resources.Load(pathToResourcesOutFits + dogArray[3].elements[outfitIndex].materialID) as Texture2D;
                }

                if (dogArray[3].elements[outfitIndex].matCipele != null) {
                    dogArray[3].elements[outfitIndex].matCipele.mainTexture =  Resources.Load(pathToResourcesCipele + dogArray[3].elements[outfitIndex].materialID2) as Texture2D;
                }

                if (dogArray[3].elements[outfitIndex].matMajica != null) {
                    dogArray[3].elements[outfitIndex].matMajica.mainTexture =  Resources.Load(pathToResourcesOutFits + dogArray[3].elements[outfitIndex].materialID3) as Texture2D;
                }
            }

            // Tint follows the element: colorable uses its saved currentColorIndex, coloredDress
            // its fixed colorIndexSpecificDress, others white; ColorElement only tints when
            // category 3 is an OutFits type.
            if (dogArray[3].elements[outfitIndex].colorable) {
                ColorElement(3, outfitIndex, getCurrentColorIndex(3, outfitIndex));
            } else if (dogArray[3].elements[outfitIndex].coloredDress) {
                ColorElement(3, outfitIndex, getColorIndexForSpecificDress(3, outfitIndex));
            } else {
                ColorElementToWhite(3, outfitIndex);
            }
        }

        // Category 4 was fully hidden at the start, so only the chosen glasses need switching on.
        if (naocareIndex != -1) {
            // Postavi naocare
            for (int i = 0; i < dogArray[4].elements[naocareIndex].partsOfCostumes.Length; i++) {
                dogArray[4].elements[naocareIndex].partsOfCostumes[i].SetActive(true);
            }
        }

        // -1 leaves the hair untouched; -100 hides every element of category 5 and shows none; any
        // other value shows that element.
        if (frizuraIndex != -1) {
            for (int i = 0; i < dogArray[5].elements.Length; i++) {
                for (int pom = 0; pom < dogArray[5].elements[i].partsOfCostumes.Length; pom++) {
                    dogArray[5].elements[i].partsOfCostumes[pom].SetActive(false);
                }
            }

            if (frizuraIndex != -100) {
                // Postavi kape
                for (int i = 0; i < dogArray[5].elements[frizuraIndex].partsOfCostumes.Length; i++) {
                    dogArray[5].elements[frizuraIndex].partsOfCostumes[i].SetActive(true);

                    if (dogArray[5].elements[frizuraIndex].matFrizura != null) {
                        // For hair indexes 2 and 20 the texture is loaded under a fixed resource
                        // name instead of the element's materialID4.
                        if(frizuraIndex == 2) {
							string currClipForFriszr = "Black and white gear hair";
                            dogArray[5].elements[frizuraIndex].matFrizura.mainTexture =  Resources.Load(pathToResourcesFrizure + currClipForFriszr) as Texture2D;
                        }else if(frizuraIndex == 20) {
							string currClipForFriszr = "Bridal set hair";
                            dogArray[5].elements[frizuraIndex].matFrizura.mainTexture =  Resources.Load(pathToResourcesFrizure + currClipForFriszr) as Texture2D;
                        }else {
							dogArray[5].elements[frizuraIndex].matFrizura.mainTexture =  Resources.Load(pathToResourcesFrizure + dogArray[5].elements[frizuraIndex].materialID4) as Texture2D;
						}				
                    }
                }
            }
        }

        // Shoes are applied only when no costume index was passed; category 7 is cleared and the
        // chosen element loads matCipele from materialID2.
        if (cipelaIndex != -1 && kostimIndex == -1) {
            // Cipele
            for (int i = 0; i < dogArray[7].elements.Length; i++) {
                for (int pom = 0; pom < dogArray[7].elements[i].partsOfCostumes.Length; pom++) {
                    dogArray[7].elements[i].partsOfCostumes[pom].SetActive(false);

                    if (dogArray[7].elements[i].matCipele != null) {
                        dogArray[7].elements[i].matCipele.mainTexture = null;
                    }
                }
            }
            
            for (int i = 0; i < dogArray[7].elements[cipelaIndex].partsOfCostumes.Length; i++) {
                Debug.Log("Palim Cipele: ind: " + cipelaIndex + "_" + dogArray[7].elements[cipelaIndex].partsOfCostumes[i].name);
                dogArray[7].elements[cipelaIndex].partsOfCostumes[i].SetActive(true);

                if (dogArray[7].elements[cipelaIndex].matCipele != null) {
                    dogArray[7].elements[cipelaIndex].matCipele.mainTexture =  Resources.Load(pathToResourcesCipele + dogArray[7].elements[cipelaIndex].materialID2) as Texture2D;
                }
            }
        }
    }

    /// <summary>
    /// Returns Odeca whatever category is passed.
    /// </summary>
    public TypeOfDressElement ReturnGlobalType(int category) {
        return TypeOfDressElement.Odeca;
    }

    /// <summary>
    /// Builds one entry for each element in any category whose unlockAtLvl equals the given level,
    /// with a fixed name size of 1; levels of 1 or below always give an empty list because of the
    /// greater-than-1 test.
    /// </summary>
    public List<LevelElement> ReturnElementsOnLevelDressUp(int level) {
        List<LevelElement> toReturn = new List<LevelElement>();

        int brojac = 0;
        for (int k = 0; k < dogArray.Length; k++) {
            for (int i = 0; i < dogArray[k].elements.Length; i++) {
                if (dogArray[k].elements[i].unlockAtLvl == level && dogArray[k].elements[i].unlockAtLvl > 1 && brojac < 1) {
                    LevelElement element = new LevelElement();
                    element.level = level;
                    element.nameOfElementIndex = dogArray[k].elements[i].localizationIndex;
                    element.sizeOfName = 1f;
                    element.typeOfElement = ReturnGlobalType(0);
                    toReturn.Add(element);
                }
            }
        }
        return toReturn;
    }

    // Settings
    public enum TipModela {
        VelikiModel,
        MaliModel
    }

    public enum TipSobeZaDressUp {
        DressUp,
        Dnevna,
        Kuhinja,
        Kupatilo,
        Spavaca,
        SminkanjeSoba
    }

    /// <summary>
    /// An inspector-filled group; its categoryType, not its index, picks the renderer in
    /// ViewElement, while most other methods rely on the index alone.
    /// </summary>
    [Serializable]
    public class Category {
        public string categoryName;
        // Types
        public Type categoryType;

        public enum Type {
            Costumes,
            Clothes,
            Glasses,
            Furs,
            Hats,
            EyeColor,
            OutFits,
            Ogrlice,
            FacePaint,
            Cipele,
            OutFitsUpper,
            OutFitsLower
        }

        // Lists
        [Reorderable]
        public ElementList elements;
    }

    /// <summary>
    /// A concrete non-generic subclass of Malee's ReorderableArray, which is what Unity serializes
    /// and the Reorderable attribute draws.
    /// </summary>
    [Serializable]
    public class ElementList : ReorderableArray<Element> { }

    [Serializable]
    public class Element {
        public string elementName;
        [Header("Sorter")]
        public int sortEl;
        [Header("Booleans")]
        // Unlocked, no popup, just change this element
        public bool unlocked;
        // Bought, popup for buying, if enough coins and level is okay, player buys element and this boolean turns true
        public bool bought;
        // Seen, if this is false => we show button "new", when user sees element we set this to true and notify completness in playerprefs array of bools
        public bool seen;
        // Popup message new
        public bool boolNew;
        // Active, current element (we render) for us, it is not changable
        public bool active;
        // Current, current element (only one) user is viewing,
        public bool current;
        // Premium, if this is true and if user is on premium
        public bool premium;
        // Is for Chest
        public Constants.DayType tipOtklj;
        // AB TEST
        public Constants.DayType tipOtkljTestB;

        [Header("LevelAndPrice")]
        public int unlockAtLvl;
        /// <summary>
        /// Coins unless tipOtklj is Diamonds; getCurrentElementPriceDiamonds converts coin prices
        /// with Constants.cenaDijamantaUKoinima.
        /// </summary>
        public int price;
        // AB TEST
        public int priceTestB;

        [Header("MaterialObjects")]
        public Material matHaljina;
        public Material matCipele;
        public Material matMajica;
        public Material matFrizura;
        public Material matOgrlice;
        // ocici
        public string materialID;
        // ktele
        public string materialID2;
        // outfit majica
        public string materialID3;
        // frizura
        public string materialID4;
        // face paint
        public string materialID5;

        [Header("SimpleObjects")]
        public bool simpleObjects;
        public GameObject Object1;

        [Header("Colors")]
        public bool colorable;
        public bool coloredDress;
        /// <summary>
        /// Written by setCurrentColorIndex and saved on commit for OutFits types; the photo-room
        /// method tints colorable outfits with it.
        /// </summary>
        public int currentColorIndex;
        public int colorIndexSpecificDress;
        public int defaultColorIndex;

        [Header("Localisation")]
        public int localizationIndex;
        public float localizationSize = 1f;

        [Header("Costumes&Outfits")]
        // should have atleast on child
        public GameObject[] partsOfCostumes;
        [Tooltip("za ustedu koristiti mat iz MaterialObjects kao materijal za deo kome se menja stil")]
        public bool hasDiferentStyles;
        
        [Header("Best Look Reward")]
        public bool bestLookReward;
        public int coinsReward;    
    }

    [Serializable]
    public class MaterialProps {
        public int xTiling;
        public int yTiling;
        public string pathToResource;
    }

    [Serializable]
    public class ColorCombination {
        public Color[] list;
    }

    /// <summary>
    /// Colors indexed by the palette color index used in ColorElement and getColorsForElement.
    /// </summary>
    [Serializable]
    public class ColoringPalette {
        public string name;
        public Color[] list;
    }
}
