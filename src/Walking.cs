/*
 * Picks the dog's walking animation from its horizontal offset to the camera. An offset above 0.3
 * starts or switches to walking right, and one below -0.3 does the same for walking left. Inside
 * that band, any walk in progress ends in its current direction. smer remembers the direction: 0
 * for none, 1 for right, 2 for left.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Walking : MonoBehaviour
{
    public AnimationsController animation;
    public Transform dog;
    public Transform camera;
    public Animator anim;
    bool moving = false;
    bool transition;
    int smer;
    void Start()
    {
                
    }
    void Update()
    {
        if (transition)
            return;

        // Example: dog x 5.5 with camera x 5.0 gives 0.5, which is above 0.3, so the dog walks
        // right.
        if (dog.position.x - camera.position.x > 0.3f)
        {
            if (!moving)
            {
                animation.StartWalkingRight();
                smer = 1;
                moving = true;
            }               
            else if (smer != 1)
            {
                animation.WalkingRightLoop();
                smer = 1;
                StartCoroutine("Transition");
            }
        }

        else if (dog.position.x - camera.position.x < -0.3f)
        {
            if (!moving)
            {
                animation.StartWalkingLeft();
                smer = 2;
                moving = true;
            }
            else if (smer != 2)
            {
                animation.WalkingLeftLoop();
                smer = 2;
                StartCoroutine("Transition");
            }
        }
        else if (moving)
        {
            if (smer == 1)
                animation.EndWalkingRight();
            else
                animation.EndWalkingLeft();
            smer = 0;
            moving = false;
        }
    }

    IEnumerator Transition()
    {
        transition = true;
        yield return new WaitForSeconds(2f);
        transition = false;
    }
}
