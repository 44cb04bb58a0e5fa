/*
 * Plays, pauses and stops AudioSources from the Zvuci array by index; PustiLoop and PustiZvuk skip
 * a source that is already playing, so repeated calls never restart it.
 */
using UnityEngine;

public class kontrolaZvukaMajmuni : MonoBehaviour {

	public AudioSource[] Zvuci;
	
	// Use this for initialization
	void Start () {
	
	}
	
	public void PustiLoop(int zvuk)
	{
		if(!Zvuci[zvuk].isPlaying)Zvuci[zvuk].Play();
	}
	
	public void ZaustaviLoop(int zvuk)
	{
		Zvuci[zvuk].Stop();
	}
	
	public void PuzirajLoop(int zvuk)
	{
		Zvuci[zvuk].Pause();
	}
	public void PustiZvuk(int zvuk)
	{
		if(!Zvuci[zvuk].isPlaying)Zvuci[zvuk].Play();
	}
	
	public void ZaustaviZvuk(int zvuk)
	{
		Zvuci[zvuk].Stop();
	}
}
