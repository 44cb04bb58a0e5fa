/*
 * Moves a block sideways at constant speed after SetUpPoz places it, and holds it still while the
 * game is paused or over. It handles only its first trigger contact: contact with a "levo" or
 * "desno" object ends the game through KontrolaBlokova, and contact with a "dole" object freezes
 * the block and reports the landing.
 */
using UnityEngine;

public class KretanjeBlokova : MonoBehaviour {

    float currentValue = 0f;
    bool move = false;

    int direction = 1;
    float speed = 2f;
    bool jednomPosalji = true;
	
	// Update is called once per frame
	void Update () {

        if (!move)
            return;
        if (KontrolaBlokova.pauseGameStackJump || KontrolaBlokova.gameOverStackJump)
            return;

        currentValue += Time.deltaTime * direction * speed;
        transform.position = new Vector3(currentValue,transform.position.y, transform.position.z);

	
	}

    /// <summary>
    /// A left start places the block at -startPos moving right; otherwise it starts at +startPos
    /// moving left. For example, startPos 5 from the left begins at x -5 and rises 2 per second at
    /// the default speed.
    /// </summary>
    public void SetUpPoz(bool left,float startPos,float yPos)
    {
        if(left){ 
            direction = 1;
            currentValue = -startPos;
        }
        else{ 
            direction = -1;
            currentValue = startPos;
        }

        transform.position = new Vector3(currentValue, yPos, transform.position.z);

        // Movement is switched on through Invoke after a short delay, not in this call.
        Invoke("StartMoving",0.001f);
    }

    public void StartMoving()
    {
        move = true;
    }
    /// <summary>
    /// Makes the Rigidbody2D static, so the object must have a Rigidbody2D.
    /// </summary>
    public void StopMoving()
    {
		move = false;
		GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Static;
    }

    public void SetSpeed(float arg)
    {
        speed = arg;
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        // Only the first trigger is handled. Names are matched by substring, checked in order
        // levo, desno, then dole.
        if(jednomPosalji)
        {
            jednomPosalji = false;
            Debug.Log("OnTriggerEnter2D Blok: " + other.gameObject.name);
			if (other.gameObject.name.Contains("levo")) {
				KontrolaBlokova._instanca.GameOverStackJump(true, false);
			} else if (other.gameObject.name.Contains("desno")) {
				KontrolaBlokova._instanca.GameOverStackJump(false, false);
			} else if (other.gameObject.name.Contains("dole")) {
				StopMoving();
				KontrolaBlokova._instanca.KarakterNaZemlji();
            }
        }
    }
}
