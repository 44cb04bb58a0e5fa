/*
 * Shows the player's stored food on a plate one item at a time, lets the arrows cycle through it,
 * and lowers and saves counts when food is eaten. Counts for six categories are loaded from
 * PlayerPrefsX, and each item with a positive count goes into foodList. The item on show is moved
 * under foodSlot, and UnparentFood hides it and moves it under emptySlot. OnEnable rebuilds the
 * list and OnDisable clears the slot. FoodEaten saves the new counts and then refreshes through a
 * delayed coroutine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class FoodControlForOnePlate : MonoBehaviour {

    public Transform foodSlot;
    public Transform emptySlot;
    /// <summary>
    /// Indexed in blocks of six per category: drinks 0–5, fast food 6–11, fruits 12–17, meals
    /// 18–23, sweets 24–29 and veggies 30–35. It therefore needs at least 36 entries.
    /// </summary>
    public Transform[] allFood;
    public GameObject emptyPlate;
    public GameObject arrows;
    public Text numberOfFoodText;

    /// <summary>
    /// Index into foodList, not into allFood or the count arrays.
    /// </summary>
    private int currentFoodIndex;
    bool firstTime = true;

    private int[] foodAmountDrinks = new int[6];
    private int[] foodAmountFastFood = new int[6];
    private int[] foodAmountFruits = new int[6];
    private int[] foodAmountsVeggies = new int[6];
    private int[] foodAmountMeals = new int[6];
    private int[] foodAmountSweets = new int[6];

    /// <summary>
    /// Pairs a food Transform with its count at the time the list was built. It is a struct, so
    /// list entries are copies and do not follow later count changes.
    /// </summary>
    public struct FoodList
    {
        public Transform food;
        public int amount;
    }

    private List<FoodList> foodList = new List<FoodList>();

    void OnEnable()
    {
        currentFoodIndex = 0;
        FillListWithFood();
    }

    void OnDisable()
    {
        UnparentFood();
    }

    // Use this for initialization
    void Start () {
        
    }

    private void FillListWithFood()
    {
        // Rebuilt from saved data on every call. The default array length of 6 matches the
        // six-entry blocks of allFood.
        foodList.Clear();

        foodAmountDrinks = PlayerPrefsX.GetIntArray("foodAmountDrinks", 0, 6);
        foodAmountFastFood = PlayerPrefsX.GetIntArray("foodAmountFastFood", 0, 6);
        foodAmountFruits = PlayerPrefsX.GetIntArray("foodAmountFruits", 0, 6);
        foodAmountMeals = PlayerPrefsX.GetIntArray("foodAmountMeals", 0, 6);
        foodAmountSweets = PlayerPrefsX.GetIntArray("foodAmountSweets", 0, 6);
        foodAmountsVeggies = PlayerPrefsX.GetIntArray("foodAmountsVeggies", 0, 6);

        // Example: if only the third drink has count 2 and the first fruit count 1, foodList
        // becomes allFood[2] with 2, then allFood[12] with 1.
        for (int i = 0; i < foodAmountDrinks.Length; i++)
        {
            FoodList newFoodItem = new FoodList();
            newFoodItem.food = allFood[i];
            newFoodItem.amount = foodAmountDrinks[i];

            if (foodAmountDrinks[i] > 0)
            {
                foodList.Add(newFoodItem);
            }

        }

        for (int i = 0; i < foodAmountFastFood.Length; i++)
        {
            FoodList newFoodItem = new FoodList();
            newFoodItem.food = allFood[i + 6];
            newFoodItem.amount = foodAmountFastFood[i];

            if (foodAmountFastFood[i] > 0)
            {
                foodList.Add(newFoodItem);
            }

        }

        for (int i = 0; i < foodAmountFruits.Length; i++)
        {
            FoodList newFoodItem = new FoodList();
            newFoodItem.food = allFood[i + 12];
            newFoodItem.amount = foodAmountFruits[i];

            if (foodAmountFruits[i] > 0)
            {
                foodList.Add(newFoodItem);
            }

        }

        for (int i = 0; i < foodAmountMeals.Length; i++)
        {
            FoodList newFoodItem = new FoodList();
            newFoodItem.food = allFood[i + 18];
            newFoodItem.amount = foodAmountMeals[i];

            if (foodAmountMeals[i] > 0)
            {
                foodList.Add(newFoodItem);
            }

        }

        for (int i = 0; i < foodAmountSweets.Length; i++)
        {
            FoodList newFoodItem = new FoodList();
            newFoodItem.food = allFood[i + 24];
            newFoodItem.amount = foodAmountSweets[i];

            if (foodAmountSweets[i] > 0)
            {
                foodList.Add(newFoodItem);
            }

        }

        for (int i = 0; i < foodAmountsVeggies.Length; i++)
        {
            FoodList newFoodItem = new FoodList();
            newFoodItem.food = allFood[i + 30];
            newFoodItem.amount = foodAmountsVeggies[i];

            if (foodAmountsVeggies[i] > 0)
            {
                foodList.Add(newFoodItem);
            }

        }

        // With food, the item at currentFoodIndex is placed; with none, the empty plate shows. The
        // arrows appear only when there are at least two items to cycle.
        if (foodList.Count > 0)
        {
            PlaceFoodOnPlate();
            emptyPlate.SetActive(false);
        }
        else
        {
            currentFoodIndex = 0;
            emptyPlate.SetActive(true);
            Debug.Log("You don't have a food!");
        }

        if (foodList.Count > 1)
        {
            arrows.SetActive(true);
        }
        else
        {
            arrows.SetActive(false);
        }
    }


    //Metoda koja trazi indeks hrane u nizu pomocu prosledjenog imena prefaba hrane
    private int FindFoodIndexInArray(string name)
    {
        // Returns the position of the first entry whose GameObject name matches. A name not found
        // also returns 0, the same as a match at the first entry.
        int index = 0;

        for (int i = 0; i < foodList.Count; i++)
        {
            if (foodList[i].food.gameObject.name == name)
            {
                index = i;
                break;
            }
        }

        return index;
    }

    //Metoda koja oduzima svaku prosledjenu hranu
    public void FoodEaten(string whatFood)
    {
        Debug.Log("Food eaten: " + whatFood);

        // The category is chosen by a substring check. The text after a fixed prefix length is
        // then parsed as the index into that category's array: "FoodDrinks3" with Substring(10)
        // gives "3". That text must be a plain integer from 0 to 5, or int.Parse or the array
        // index throws.
        if (whatFood.Contains("FoodDrinks"))
        {
            int foodIndex = int.Parse(whatFood.Substring(10));
            foodAmountDrinks[foodIndex]--;

            // When a count reaches 0 the item is taken off the plate and the index reset, because
            // that item drops out of the rebuilt list.
            if (foodAmountDrinks[foodIndex] == 0)
            {
                currentFoodIndex = 0;
                UnparentFood();
            }

            PlayerPrefsX.SetIntArray("foodAmountDrinks", foodAmountDrinks);
            Debug.Log(foodAmountDrinks);
        }
        else if (whatFood.Contains("FoodFast"))
        {
            int foodIndex = int.Parse(whatFood.Substring(8));
            foodAmountFastFood[foodIndex]--;

            if (foodAmountFastFood[foodIndex] == 0)
            {
                currentFoodIndex = 0;
                UnparentFood();
            }

            PlayerPrefsX.SetIntArray("foodAmountFastFood", foodAmountFastFood);
        }
        else if (whatFood.Contains("FoodFruits"))
        {
            int foodIndex = int.Parse(whatFood.Substring(10));
            foodAmountFruits[foodIndex]--;

            if (foodAmountFruits[foodIndex] == 0)
            {
                currentFoodIndex = 0;
                UnparentFood();
            }

            PlayerPrefsX.SetIntArray("foodAmountFruits", foodAmountFruits);
        }
        else if (whatFood.Contains("FoodMeals"))
        {
            int foodIndex = int.Parse(whatFood.Substring(9));
            foodAmountMeals[foodIndex]--;

            if (foodAmountMeals[foodIndex] == 0)
            {
                currentFoodIndex = 0;
                UnparentFood();
            }

            PlayerPrefsX.SetIntArray("foodAmountMeals", foodAmountMeals);
        }
        else if (whatFood.Contains("FoodSweet"))
        {
            int foodIndex = int.Parse(whatFood.Substring(10));
            foodAmountSweets[foodIndex]--;

            if (foodAmountSweets[foodIndex] == 0)
            {
                currentFoodIndex = 0;
                UnparentFood();
            }

            PlayerPrefsX.SetIntArray("foodAmountSweets", foodAmountSweets);
        }
        else if (whatFood.Contains("FoodVeggies"))
        {
            int foodIndex = int.Parse(whatFood.Substring(11));
            foodAmountsVeggies[foodIndex]--;

            if (foodAmountsVeggies[foodIndex] == 0)
            {
                currentFoodIndex = 0;
                UnparentFood();
            }

            PlayerPrefsX.SetIntArray("foodAmountsVeggies", foodAmountsVeggies);
        }

        // StopCoroutine with a string stops only coroutines started with that string. Both calls
        // use the name, so at most one refresh is pending.
        StopCoroutine("PlaceFoodOnPlateWithDelay");
        StartCoroutine("PlaceFoodOnPlateWithDelay");
    }

    private IEnumerator PlaceFoodOnPlateWithDelay()
    {
        // Rebuilds the list at once, which already updates the count text and the plate. The item
        // at currentFoodIndex is placed again after 0.3 seconds.
        FillListWithFood();
        yield return new WaitForSeconds(0.3f);
        PlaceFoodOnPlate();
    }

    private void UnparentFood()
    {
        // Only the first child is moved. The hidden item goes back under emptySlot, so its
        // Transform stays available to be placed again later.
        if (foodSlot.childCount > 0)
        {
            foodSlot.GetChild(0).gameObject.SetActive(false);
            foodSlot.GetChild(0).parent = emptySlot.transform;
        }
    }

    public void LeftArrow()
    {
        // Moving left from the first item wraps to the last.
        currentFoodIndex--;

        if (currentFoodIndex < 0)
        {
            currentFoodIndex = foodList.Count - 1;
            PlaceFoodOnPlate();
        }

        UnparentFood();
        PlaceFoodOnPlate();
        Debug.Log(currentFoodIndex);
    }

    public void RightArrow()
    {
        // Moving right from the last item wraps to the first.
        currentFoodIndex++;

        if (currentFoodIndex > foodList.Count - 1)
        {
            currentFoodIndex = 0;
        }

        UnparentFood();
        PlaceFoodOnPlate();
        Debug.Log(currentFoodIndex);
    }

    private void PlaceFoodOnPlate()
    {
        if (foodList.Count > 0)
        {
            numberOfFoodText.text = foodList[currentFoodIndex].amount.ToString();
            // Reading child 0 right after reparenting expects the slot to have been emptied first.
            // Local position and scale are reset so the item fits the slot whatever its previous
            // parent.
            foodList[currentFoodIndex].food.parent = foodSlot.transform;
            foodSlot.GetChild(0).localPosition = Vector3.zero;
            foodSlot.GetChild(0).localScale = Vector3.one;
            foodSlot.GetChild(0).gameObject.SetActive(true);
        }
        else
        {
            // With no food, the index resets and the count shows 0.
            currentFoodIndex = 0;
            numberOfFoodText.text = 0.ToString();
        }
    }

    private void PrintList()
    {
        for (int i = 0; i < foodList.Count; i++)
        {
            Debug.Log("List: " + i + " : " + foodList[i].food + " Amount: " + foodList[i].amount);
        }
    }

    private void PrintArray(Transform[] array)
    {
        for (int i = 0; i < array.Length; i++)
        {
            Debug.Log("Element: " + i + " : " + array[i]);
        }
    }
}
