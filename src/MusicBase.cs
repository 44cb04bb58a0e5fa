/*
 * Keeps a scene-surviving music holder, parented to the main camera when it has no parent, exposed
 * as Instance.
 */
using UnityEngine;

public class MusicBase : MonoBehaviour {
	
	static public MusicBase Instance;
	
	public AudioClip[] music;
	
	void Awake() {
		if (transform.parent == null) {
			transform.parent = Camera.main.transform;
			transform.localPosition = Vector3.zero;
		}
		
		DontDestroyOnLoad(gameObject);
		
		Instance = this;
	}

	void Update () {
	}
}
