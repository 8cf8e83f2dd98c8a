/*
 * Saw hazard that stays idle until it is within 7 units above the camera, then starts its run
 * animation and moves sideways at 1 unit per second. It reverses on the SideRight and SideLeft
 * triggers and destroys itself 7 units below the camera.
 */
using UnityEngine;

public class SawBlade : MonoBehaviour
{
    int move;
    Transform kamera;
    Animator anim;

    bool OneTrigger;

    private void Start()
    {
        kamera = GameObject.Find("Main Camera").GetComponent<Transform>();
        anim = GetComponent<Animator>();
    }

    private void Update()
    {
        if (OneTrigger == false)
        {
            if (transform.position.y < kamera.position.y + 7f)
            {
                OneTrigger = true;
                // Integer range gives 1 for right or 2 for left; until then move stays 0 and the
                // blade does not move.
                move = Random.Range(1, 3);
                anim.SetBool("PlayRun", true);
            }
        }

        if (move == 1)
        {
            transform.Translate(1f * Time.deltaTime, 0, 0);
        }

        if (move == 2)
        {
            transform.Translate(-1f * Time.deltaTime, 0, 0);
        }

        if (transform.position.y < kamera.position.y - 7f)
        {
            Destroy(gameObject);
        }
    }

    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.name == "SideRight")
        {
            move = 2;
        }

        if (col.gameObject.name == "SideLeft")
        {
            move = 1;
        }
    }
}
