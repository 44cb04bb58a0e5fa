/*
 * Holds two sound indices, both 17 by default, and a daily-bonus flag. OnEnable and both sound
 * methods have empty bodies.
 */
using UnityEngine;
using UnityEngine.UI;

public class zvukZaNovcice : MonoBehaviour
{
	public bool DailyBonusEkran;
	public int kojiZvuk=17;
    public int kojiZvukPokupljen = 17;

    void OnEnable()
	{
	}


    public void ZvukZaNovcic()
    {
    }

     public void ZvukZaNovcicPokupljen()
    {
    }
}
