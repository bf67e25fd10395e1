/*
 * Drives a UI image's colour as a pulsing overlay, based on two PlayerPrefs flags. When
 * "REVIVED_NOW" is 1, a fast blink runs for 1.5 seconds, switched off by Invoke. A 0.2-second
 * Delay guard stops the blink being restarted every frame. When "LOW_HEALTH" is 1, a slower blink
 * runs and the play screen objects are hidden later. With neither flag active, the image gets
 * NormalColor; Start resets the low-health flag to 0.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class HealthPickUpAndRiviveAnimCS : MonoBehaviour {

    public Image MyImage;

    public Color NormalColor, FaintColor;

    /// <summary>
    /// These alpha bounds are on a 0–255 scale and are divided by 255 before being written to the
    /// colour.
    /// </summary>
    public float MinAlphaValue = 50;
    public float MaxAlphaValue = 200;

    public float BlinkingSpeedLight = 5;
    public float BlinkingSpeedDark = 5;

    float Alpha;

    public Game_Manager_CS GMCS;

    public bool reducing, Revive, LowHealth;
    bool Delay;

    void Start()
    {
        // Starting above MaxAlphaValue makes the first blinking frame switch to reducing.
        Alpha = MaxAlphaValue+1;
        PlayerPrefs.SetInt("LOW_HEALTH", 0);
    }

    public void DelayFalse()
    {
        Delay = false;
    }

    public void ReviveFalse()
    {
        Revive = false;
    }

    IEnumerator HidePlayScreenOBJs()
    {
        yield return new WaitForSeconds(1.5f);
        GMCS.PlayScreenObjects.SetActive(false);
    }

	void Update ()
    {
        if (GMCS == false)
            GMCS = GameObject.Find("GameManager").GetComponent<Game_Manager_CS>();

        if (PlayerPrefs.GetInt("REVIVED_NOW",0)== 1 && !Delay)
        {
            print("Heal");

            // While the flag stays 1, Delay re-arms Revive at most once every 0.2 s.
            Delay = true;
            Invoke("DelayFalse", 0.2f);
            Revive = true;
            Invoke("ReviveFalse", 1.5f);
        }

        if (PlayerPrefs.GetInt("LOW_HEALTH", 0) == 0)
        {
            LowHealth = false;
        }
        else if (PlayerPrefs.GetInt("LOW_HEALTH", 0) == 1)
        {
            LowHealth = true;
            // A new coroutine starts on every frame the flag stays 1, and each one hides the
            // objects 1.5 s later.
            StartCoroutine(HidePlayScreenOBJs());
        }

        if (Revive)
        {
            BlinkingSpeedLight = 30;
            BlinkingSpeedDark = 60;

            if (reducing == false && Alpha >= MaxAlphaValue)
            {
                reducing = true;
            }
            else if (reducing == true && Alpha <= MinAlphaValue)
            {
                reducing = false;
            }

            if (reducing == true)
            {
                // Steps are per frame, not scaled by time: in revive mode, starting from 201,
                // alpha drops by 30 each frame (171, 141, 111, 81, 51, 21), then rises by 60 to
                // 81.
                Alpha -= BlinkingSpeedLight;
            }
            else if (reducing == false)
            {
                Alpha += BlinkingSpeedDark;
            }

            FaintColor.a = (Alpha / 255);

            MyImage.color = FaintColor;
        }

        else if (LowHealth)
        {
            BlinkingSpeedLight = 10;
            BlinkingSpeedDark = 10;

            if (reducing == false && Alpha >= MaxAlphaValue)
            {
                reducing = true;
            }
            else if (reducing == true && Alpha <= MinAlphaValue)
            {
                reducing = false;
            }

            if (reducing == true)
            {
                Alpha -= BlinkingSpeedLight;
            }
            else if (reducing == false)
            {
                Alpha += BlinkingSpeedDark;
            }

            FaintColor.a = (Alpha / 255);

            MyImage.color = FaintColor;
        }


        else
        {
            MyImage.color = NormalColor;
        }
	}
}
