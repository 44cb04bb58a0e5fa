using System.Collections.Generic;
using UnityEngine;

// Scriptable objekat koji sluzi za cuvanje stringova

public class ScriptableText : ScriptableObject {

    public int numberInXml;       // Skladiste za broj u lokalizaciji
    public string textData;        // Konacni lokalizovani string
    public string originalTextData;        // Privremeni objekat za cuvanje originalnog text-a

    public List<TextToLocalize> listeners = new List<TextToLocalize>();  // Cuva sve komponente koje koriste dati Scriptable objekat.
   

    // Postavlja podatke
    public void SetData(int number, string text)
    {
        numberInXml = number;
        textData = text;
    }

    // Cuva po prvi put, prilikom igranja, orioginalni text
    public void SaveOriginal()
    {
        // Copies the current text so Reset can restore it later.
        originalTextData = textData;
    }

    // Izvrsava se pri svakom startu i setu originalnog teksta, izjednacava sve listener-e na dati string.
    public void Refresh()
    {
        for (int i = 0; i < listeners.Count; i++)
        {
            if(listeners[i] != null)
                listeners[i].RefreshMe();
        }
    }

    public void Reset()
    {
        textData = originalTextData;
        Refresh();
    }

    // Prazni listu listenera kada se objekat iskljuci.
    void OnDisable()
    {
        // The list is cleared when the asset is disabled, so listeners must register again on
        // enable.
        listeners = new List<TextToLocalize>();
    }

    // Registruje listenere koje dobija iz textToLocalize komponente (iznad text objekta)
    public void RegisterNewListener(TextToLocalize loc)
    {
        listeners.Add(loc);
    }

    // Brise listenere
    public void DeleteListener(TextToLocalize loc)
    {
        listeners.Remove(loc);
    }
}
