/*
 * Fits a cupboard-style food screen to the device's width-to-height ratio each time the object is
 * enabled. OnEnable computes the ratio once and passes it through a separate linear formula for
 * each group of inspector-assigned objects. Those formulas set x or y scales, layout spacing,
 * RectTransform sizes and local x positions. Each formula overwrites only the axes it targets, so
 * every other component keeps its scene value, and loops over empty arrays simply do nothing.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class SkalaOrmarica : MonoBehaviour {
    [Header("Food For Scaling")]
    public Transform[] foodToScale;
    [Header("Food Holder For Scaling")]
    public Transform foodHolder;
    [Header("Food Stand For Scaling")]
    public Transform[] foodStand;
    public UnityEngine.UI.HorizontalLayoutGroup[] foodStandScaler;
    
    [Header("Food For Scaling")]
    public RectTransform[] leftFoodUp;
    public RectTransform[] leftFoodDown;
    public RectTransform[] rightFoodUp;
    public RectTransform[] rightFoodDown;
    [Header("Button For Scaling")]
    public RectTransform[] lockers;
    [Header("Food Shop Buttons GUI")]
    public RectTransform[] coinsImage;
    public RectTransform[] videoImage;
    public RectTransform[] textForScale;


    void OnEnable()
    {
        // Removes the stored "fridge" preference on every enable, before any layout work.
        PlayerPrefs.DeleteKey("fridge");
        // Ratio of width to height, e.g. 1536 by 2048 gives 0.75; the float casts avoid integer
        // division, which would give 0 on any portrait screen.
        float deviceAspect = (float)Screen.width / (float)Screen.height;
        
        
        float temp_scale_bg = deviceAspect * 6.724138f - 0.063103445f;
        // The x scale applied to this object is 19.92/3 times the ratio, e.g. 4.98 at 0.75, while
        // y and z keep their scene values.
        temp_scale_bg = 19.92f * deviceAspect / 3;
        transform.localScale = new Vector3(temp_scale_bg, transform.localScale.y, transform.localScale.z);
        Debug.Log(deviceAspect);
        // The holder's x scale shrinks as the screen widens: -2.625 * 0.75 + 3.16875 = 1.2.
        float temp_unutar_ormarica=-2.625f * deviceAspect + 3.16875f;
        float scaleFood = -1.0763888f * deviceAspect + 2.0072916f;
        float scaleFood2=0.9722222f * deviceAspect + 0.47083333f;
        for (int i=0;i<foodToScale.Length;i++)
        {
            foodToScale[i].localScale = new Vector3(temp_unutar_ormarica, foodToScale[i].localScale.y, foodToScale[i].localScale.z);
            // Each item ends with scaleFood as x and scaleFood2 as y; the first falls and the
            // second rises with the ratio, and both are 1.2 at 0.75.
            foodToScale[i].localScale = new Vector3(scaleFood, scaleFood2, foodToScale[i].localScale.z);
        }
        foodHolder.localScale = new Vector3(temp_unutar_ormarica, foodHolder.localScale.y, foodHolder.localScale.z);

        float temp_na_ormariac = -0.9375f * deviceAspect + 1.473125f;
        for (int i = 0; i < foodStand.Length; i++)
        {
            foodStand[i].localScale = new Vector3(temp_na_ormariac, foodStand[i].localScale.y, foodStand[i].localScale.z);
        }
        
        // Negative spacing makes neighbouring layout children overlap by about 100 units, and the
        // ratio barely changes it, e.g. about -100.13 at 0.75.
        float temp_razak_horizontal = -0.034722224f * deviceAspect - 100.10396f;
        for (int i = 0; i < foodStandScaler.Length; i++)
        {
            foodStandScaler[i].spacing = temp_razak_horizontal;
        }
        

        // Locker buttons keep a fixed width of 132.14 while their height grows with the ratio, to
        // about 150.7 at 0.75.
        float temp_dugma_ormarica = 124.793106f * deviceAspect + 57.10517f;
        for(int i = 0; i < lockers.Length; i++)
        {
            lockers[i].sizeDelta = new Vector2(132.14f, temp_dugma_ormarica);
        }
		
		// Coin images get narrower but taller as the ratio rises, about 183.7 by 180.2 at 0.75.
		float newWidthCoins = -273.33334f * deviceAspect + 388.73334f;
		float newHeightCoins = 76.666664f * deviceAspect + 122.73333f;
        for(int i = 0; i < coinsImage.Length; i++)
        {
              coinsImage[i].sizeDelta = new Vector2(newWidthCoins, newHeightCoins);
        }

        float temp_SlikaTVe = -136.66667f * deviceAspect + 202.86667f;
        float temp_SlikaTVe_Z = 20.0f * deviceAspect + 76.8f;
        for (int i = 0; i < videoImage.Length; i++)
        {
            videoImage[i].sizeDelta = new Vector2(temp_SlikaTVe, temp_SlikaTVe_Z);
        }

        
        // Only the y scale of each text changes, to about 0.993 at ratio 0.75.
        float TiagoScaller = 0.6666667f * deviceAspect + 0.49333334f;
        for (int i = 0; i < textForScale.Length; i++)
        {
            textForScale[i].localScale = new Vector3(textForScale[i].localScale.x, TiagoScaller,textForScale[i].localScale.z);
        }

        //LH hrana---------------------------------------------
        float ledjaHranaGornji = -118.05556f * deviceAspect - 381.54166f;
        // Upper left items move further left as the screen widens, to about -470.1 at 0.75, and
        // keep their own y and z.
        for (int i = 0; i < leftFoodUp.Length; i++)
        {
            leftFoodUp[i].localPosition = new Vector3(ledjaHranaGornji,leftFoodUp[i].localPosition.y,leftFoodUp[i].localPosition.z);
        }
        
        float ledjaHranaDonji = -145.17361f * deviceAspect - 411.07022f;
        for (int i = 0; i < leftFoodDown.Length; i++)
        {
            leftFoodDown[i].localPosition = new Vector3(ledjaHranaDonji,leftFoodDown[i].localPosition.y,leftFoodDown[i].localPosition.z);
        }
        
        // RH hrana-------------------------------------
        float desnaHranaGornji = 234.96527f * deviceAspect + 425.55396f;
        // Right-hand items move further right on a wider screen; at 0.75 the upper row sits at
        // about 601.8 and the lower row at 493.75.
        for (int i = 0; i < rightFoodUp.Length; i++)
        {
            rightFoodUp[i].localPosition = new Vector3(desnaHranaGornji,rightFoodUp[i].localPosition.y,rightFoodUp[i].localPosition.z);
        }
        
        float desnaHranaDonji = 145.83333f * deviceAspect + 384.375f;
        for (int i = 0; i < rightFoodDown.Length; i++)
        {
            rightFoodDown[i].localPosition = new Vector3(desnaHranaDonji,rightFoodDown[i].localPosition.y,rightFoodDown[i].localPosition.z);
        }
    }


}
