/*
 * Decides whether to show a native ad panel and handles its input while shown. OnEnable hides the
 * panel in three cases: once the flag says it already showed, on the first enable ever (when it
 * stores the NativeOnContinue key), and while Sesija is 1 or less. While shown, Escape or a click
 * on ShowNativeButton asks Komunikacija for the native_on_continue ad and hides the panel.
 */
using UnityEngine;

public class NativeOnContinue : MonoBehaviour
{
	public Camera HUDCamera;

	private string res2dCamera;

	public GameObject nativeSplash;

	private string pom = string.Empty;

	private void OnEnable()
	{
		if (Constants.nativeNaContinue)
		{
			base.gameObject.SetActive(false);
			return;
		}
		// Only the key's presence matters; its stored value is never read here.
		if (!PlayerPrefs.HasKey("NativeOnContinue"))
		{
			base.gameObject.SetActive(false);
			PlayerPrefs.SetString("NativeOnContinue", "skip");
			Debug.Log("Skip Native Because Of Tutorial");
			return;
		}
		if (PlayerPrefs.GetInt("Sesija") > 1)
		{
			if (this.nativeSplash != null)
			{
				this.nativeSplash.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Splash/" + Constants.randomSplash.ToString());
			}
			// Marks the ad as shown, so later enables hide the panel at once while this flag stays
			// set.
			Constants.nativeNaContinue = true;
			Debug.Log("Show Native On Start!");
			return;
		}
		base.gameObject.SetActive(false);
	}

	private void Update()
	{
		if (Input.GetKeyUp(KeyCode.Escape))
		{
			if (GameObject.Find("Komunikacija") != null)
			{
				GameObject.Find("Komunikacija").GetComponent<Komunikacija>().PrikaziInterstitalReklamu("native_on_continue");
			}
			base.gameObject.SetActive(false);
		}
		if (Input.GetMouseButtonDown(0))
		{
			this.res2dCamera = this.RaycastFunct2DCamera(Input.mousePosition);
			this.ButtonAnimation(this.res2dCamera, 0);
		}
		else if (Input.GetMouseButtonUp(0))
		{
			string text = this.RaycastFunct2DCamera(Input.mousePosition);
			// A click counts only when press and release hit the same object; the release
			// animation uses the name stored at press.
			if (this.res2dCamera == text)
			{
				this.CLickOn2DObject(text);
			}
			this.ButtonAnimation(this.res2dCamera, 1);
		}
	}

	private void CLickOn2DObject(string objName)
	{
		if (objName == "ShowNativeButton")
		{
			if (GameObject.Find("Komunikacija") != null)
			{
				GameObject.Find("Komunikacija").GetComponent<Komunikacija>().PrikaziInterstitalReklamu("native_on_continue");
			}
			base.gameObject.SetActive(false);
		}
	}

	private void ButtonAnimation(string arg, int on)
	{
		if (on == 0)
		{
			// pom keeps the pressed object's name so the release clears the same Animator.
			this.pom = arg;
			if (GameObject.Find(this.pom) != null && GameObject.Find(this.pom).GetComponent<Animator>() != null)
			{
				GameObject.Find(this.pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
			}
		}
		else if (GameObject.Find(this.pom) != null && GameObject.Find(this.pom).GetComponent<Animator>() != null)
		{
			GameObject.Find(this.pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
		}
	}

	private string RaycastFunct2DCamera(Vector3 tach)
	{
		RaycastHit raycastHit;
		Ray ray = this.HUDCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
		// A hit within 30 units returns the object's name, and anything else returns the empty
		// string.
		if (Physics.Raycast(ray, out raycastHit, 30f))
		{
			return raycastHit.transform.name;
		}
		return string.Empty;
	}
}
