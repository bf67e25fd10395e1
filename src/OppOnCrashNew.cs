/*
 * Extends opponent crash handling with bullet and rocket hits. The lane-based drift runs from
 * OnCrash through Update and HitImpactFalse, as in the other crash script. OnPlayerHit launches
 * the car upward with a random spin, turns gravity on after 0.5 seconds and calls
 * RestoreCarProperties after 1.5 seconds. OnPlayerCrash instead pushes the car away according to
 * its lane. A revive through REVIVED_NOW restores only the Rigidbody, collider and tyre dirt
 * settings and leaves ParentMover alone. The Game_Manager_CS reference is found on demand and
 * supplies the explosion prefab for bullet kills.
 */
using UnityEngine;

public class OppOnCrashNew : MonoBehaviour
{
    public Game_Manager_CS gmCS;
    public Opponent_AI_New ParentAI;
    public ObjectFollowCS ParentMover;

    public bool FirstHitImpact;

    int CrashNumber;

    Vector3 OrignalPosition;
    Vector3 OrignalRotation;

    bool Delay;

    /// <summary>
    /// When true, OnColBehavior hides TyreDirt and RestoreCarProperties shows it again, so TyreDirt
    /// must then be assigned.
    /// </summary>
    public bool DeactivateTyreDirt;

    public GameObject TyreDirt;



    //------------------------------------

    Vector3 CrashPosition1 = new Vector3(7, 2, 10);
    Vector3 CrashRotation1 = new Vector3(20, 20, 20);

    Vector3 CrashPosition2 = new Vector3(-7, 2, 10);
    Vector3 CrashRotation2 = new Vector3(20, 20, 20);

    Vector3 CrashPosition3 = new Vector3(3, 5, -5);
    Vector3 CrashRotation3 = new Vector3(-20, 20, 20);

    Vector3 CrashPosition4 = new Vector3(-3, 5, -5);
    Vector3 CrashRotation4 = new Vector3(20, 20, 20);

    Vector3 CrashPosition5 = new Vector3(3, 2, -5);
    Vector3 CrashRotation5 = new Vector3(40, 10, -40);

    Vector3 CrashPosition6 = new Vector3(-3, 2, -5);
    Vector3 CrashRotation6 = new Vector3(40, 10, 40);

    //for bullet implementation...
    public int bulletNum = 1;
    //--------------------



    private void Start()
    {
        OrignalPosition = transform.localPosition;
        OrignalRotation = transform.localEulerAngles;

        HitImpactFalse();
    }


    private void Update()
    {

        // Looks up the object named GameManager whenever the field is empty, so OnCollisionEnter
        // can read its explosion prefab. This throws if no such object exists.
        if (!gmCS)
        {
            gmCS = GameObject.Find("GameManager").GetComponent<Game_Manager_CS>();
        }

        if (PlayerPrefs.GetInt("REVIVED_NOW", 0) == 1 && !Delay)
        {
            print("Revived");

            Delay = true;

            Invoke("OnReviveOPP", 0.1f);
        }

        if (FirstHitImpact)
        {
            if (CrashNumber == 1)
            {
                // Same per-frame drift as in the other crash script: about three times the offset
                // per second, until HitImpactFalse resets the pose 1.5 seconds after OnCrash.
                transform.localPosition = Vector3.Lerp(transform.localPosition, transform.localPosition + CrashPosition1, Time.deltaTime * 3);
                transform.localEulerAngles = Vector3.Lerp(transform.localEulerAngles, transform.localEulerAngles + CrashRotation1, Time.deltaTime * 3);
            }
            else if (CrashNumber == 2)
            {
                transform.localPosition = Vector3.Lerp(transform.localPosition, transform.localPosition + CrashPosition2, Time.deltaTime * 3);
                transform.localEulerAngles = Vector3.Lerp(transform.localEulerAngles, transform.localEulerAngles + CrashRotation2, Time.deltaTime * 3);
            }
            else if (CrashNumber == 3)
            {
                transform.localPosition = Vector3.Lerp(transform.localPosition, transform.localPosition + CrashPosition3, Time.deltaTime * 3);
                transform.localEulerAngles = Vector3.Lerp(transform.localEulerAngles, transform.localEulerAngles + CrashRotation3, Time.deltaTime * 3);
            }
            else if (CrashNumber == 4)
            {
                transform.localPosition = Vector3.Lerp(transform.localPosition, transform.localPosition + CrashPosition4, Time.deltaTime * 3);
                transform.localEulerAngles = Vector3.Lerp(transform.localEulerAngles, transform.localEulerAngles + CrashRotation4, Time.deltaTime * 3);
            }
            else if (CrashNumber == 5)
            {
                transform.localPosition = Vector3.Lerp(transform.localPosition, transform.localPosition + CrashPosition5, Time.deltaTime * 3);
                transform.localEulerAngles = Vector3.Lerp(transform.localEulerAngles, transform.localEulerAngles + CrashRotation5, Time.deltaTime * 3);
            }
            else if (CrashNumber == 6)
            {
                transform.localPosition = Vector3.Lerp(transform.localPosition, transform.localPosition + CrashPosition6, Time.deltaTime * 3);
                transform.localEulerAngles = Vector3.Lerp(transform.localEulerAngles, transform.localEulerAngles + CrashRotation6, Time.deltaTime * 3);
            }
        }
    }


    void HitImpactFalse()
    {
        transform.localPosition = OrignalPosition;
        transform.localEulerAngles = OrignalRotation;

        FirstHitImpact = false;
    }

    public void RigidGravity()
    {
        GetComponent<Rigidbody>().useGravity = true;
    }

    public void PlayRightLaneCrashAnimation()
    {
        // Plays the clip at double speed, blending from the current animation over 0.2 seconds.
        // The Animation component must hold a clip with this name.
        GetComponent<Animation>()["RightLaneCrashAnimation"].speed = 2;
        GetComponent<Animation>().CrossFade("RightLaneCrashAnimation", 0.2f);
    }

    public void PlayLeftLaneCrashAnimation()
    {
        GetComponent<Animation>()["LeftLaneCrashAnimation"].speed = 2;
        GetComponent<Animation>().CrossFade("LeftLaneCrashAnimation", 0.2f);
    }

    public void DeactivTyreDirt()
    {
        TyreDirt.SetActive(false);
    }

    public void ActivTyreDirt()
    {
        TyreDirt.SetActive(true);
    }

    public void OnPlayerHit()
    {
        print("Play Player hit Anim");

        // Lanes -1, 0 and 1 all run the same reaction. Any other value runs nothing, but bulletNum
        // is still reset below.
        switch (ParentAI.CarLane)
        {
            case -1:

                OnColBehavior();

                break;

            case 0:

                OnColBehavior();

                break;

            case 1:

                OnColBehavior();

                break;
        }

        // for bullet implementation...
        bulletNum = 1;
    }

    /// <summary>
    /// Makes the collider a trigger and frees the Rigidbody, so the car passes through other
    /// colliders while it tumbles, then launches it. Gravity comes on only after 0.5 seconds,
    /// giving the upward force time to lift the car. RestoreCarProperties freezes it again at 1.5
    /// seconds.
    /// </summary>
    void OnColBehavior()
    {

        //disable box collider 
        gameObject.GetComponent<BoxCollider>().isTrigger = true;

        GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
        GetComponent<Rigidbody>().mass = 10;

        //disable the tyre...
        if (DeactivateTyreDirt)
        {
            TyreDirt.SetActive(false);
        }

        //POPUP
        GetComponent<Rigidbody>().AddForce(transform.up * 25000);

        // Yields 1 or 2, choosing whether the spin about the Y axis is +200 or -200.
        switch (Random.Range(1, 3))
        {
            case 1:

                GetComponent<Rigidbody>().AddTorque(100f, 200f, 100f);

                break;

            case 2:

                GetComponent<Rigidbody>().AddTorque(100f, -200f, 100f);

                break;
        }

        Invoke("RigidGravity", 0.5f);
        Invoke("RestoreCarProperties", 1.5f);
    }

    /// <summary>
    /// Returns the car to its frozen, gravity-free state with a solid collider. It is called by
    /// OnColBehavior's Invoke and by OnReviveOPP.
    /// </summary>
    public void RestoreCarProperties()
    {

        GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
        GetComponent<Rigidbody>().mass = 0.000001f; // so that player doesn't move when hit...
        GetComponent<Rigidbody>().useGravity = false;


        //Enable box collider
        gameObject.GetComponent<BoxCollider>().isTrigger = false;

        //enable tyre dirt...
        if (DeactivateTyreDirt)
        {
            TyreDirt.SetActive(true);
        }
    
    }
    public void OnPlayerCrash()
    {
        GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
        // Overwrites the None just set, leaving only the Y position frozen.
        GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePositionY;

        GetComponent<Rigidbody>().mass = 10;

        // Lane -1 pushes forward 5000 and left 10000. Lane 0 pushes straight forward 10000. Lane 1
        // pushes forward 5000 and right 10000. Other lanes get no force.
        switch (ParentAI.CarLane)
        {
            case -1:
                GetComponent<Rigidbody>().AddForce(transform.forward * 5000);
                GetComponent<Rigidbody>().AddForce(-transform.right * 10000);
            
                break;

            case 0:

                GetComponent<Rigidbody>().AddForce(transform.forward * 10000);

                break;

            case 1:
            
                GetComponent<Rigidbody>().AddForce(transform.forward * 5000);
                GetComponent<Rigidbody>().AddForce(transform.right * 10000);
            
                break;
        }
        
        //POPUP
        Invoke("RigidGravity", 0.5f);
    }

    /// <summary>
    /// Revive variant that also re-enables ParentMover and sets the mass to 0.01. Update schedules
    /// OnReviveOPP, not this one.
    /// </summary>
    public void OnReviveOPPold()
    {
        Delay = false;

        ParentMover.enabled = true;

        GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
        GetComponent<Rigidbody>().mass = 0.01f;
    }

    /// <summary>
    /// Clears Delay so a later REVIVED_NOW can schedule another revive, then restores the frozen
    /// Rigidbody state.
    /// </summary>
    public void OnReviveOPP()
    {
        Delay = false;

        RestoreCarProperties();
    }

    public void OnCrash()
    {
        // Same lane mapping as the other crash script: -1 gives drift 2, 1 gives drift 1, and 0
        // gives a random drift from 3 to 6.
        if (ParentAI.CarLane == -1)
        {
            CrashNumber = 2;
        }
        else if (ParentAI.CarLane == 0)
        {
            switch (Random.Range(1, 5))
            {
                case 1:

                    CrashNumber = 3;

                    break;

                case 2:

                    CrashNumber = 4;


                    break;

                case 3:

                    CrashNumber = 5;


                    break;

                case 4:

                    CrashNumber = 6;

                    break;

            }
        }
        else if (ParentAI.CarLane == 1)
        {
            CrashNumber = 1;
        }

        FirstHitImpact = true;

        Invoke("HitImpactFalse", 1.5f);
    }

    void ApplyForce(Rigidbody body)
    {
        Vector3 dir = body.transform.position - transform.position;
        body.AddForceAtPosition(dir.normalized, transform.position);
    }


    //when bullet hits opp...
    private void OnCollisionEnter(Collision col)
    {
        //bullet code below...
        if(col.gameObject.tag == "BulletP")
        {
            // bulletNum starts at 1, and OnPlayerHit resets it to 1, so each BulletP collision
            // brings it to 0 and triggers a hit.
            bulletNum--;
            if(bulletNum <= 0)
            {
                Debug.Log(col.gameObject);
                // Spawns gmCS.explosion at the first contact point, rotated so its up axis follows
                // the contact normal.
                ContactPoint contact = col.contacts[0];
                Quaternion rot = Quaternion.FromToRotation(Vector3.up, contact.normal);
                Vector3 pos = contact.point;
                Instantiate(gmCS.explosion, pos, rot);
                OnPlayerHit();
            }
        }
        else if (col.gameObject.tag == "Rocket")
        {
            // A Rocket triggers the hit at once, with no counter and no explosion spawned here.
            OnPlayerHit();
        }
    }

}
