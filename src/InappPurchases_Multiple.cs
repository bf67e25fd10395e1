/*
 * Sells packs of pickups for in-game cash kept in PlayerPrefs. Buy picks a pack by its exact ID
 * string and checks TOTAL_CASH against that pack's price. If the player can pay, it adds pickups
 * to the matching counter, takes off the price, and asks the scene's Game_Manager_CS to redraw the
 * play screen. On enable the component runs verify, which only sets the status text, as
 * verification does. No billing plugin is called in this class.
 */
using UnityEngine;

public class InappPurchases_Multiple : MonoBehaviour
{
    public string publicKey = "//DEVELOPER_PUBLIC_KEY//";

    /// <summary>
    /// Text marker that starts as "NuLL" and is overwritten by verify and verification.
    /// </summary>
    string status = "NuLL";

    void Start()
    {
    }

    void OnEnable()
    {
        verify();

    }

    void OnDisable()
    {
    }

    /// <summary>
    /// Prices and rewards: slowmotionspack5 costs 3000 for 5 slow-motion, slowmotionspack10 costs
    /// 5000 for 10, and slowmotionspack25 costs 10000 for 25. boostpack10 costs 10000 for 10
    /// boosts, boostpack25 costs 20000 for 25, boostandslowmotionspack costs 50000 for 30 of each,
    /// and revives costs 50000 for 10 revives. An unknown ID does nothing.
    /// </summary>
    public void Buy(string currentID)
    {
        if (currentID == "slowmotionspack5")
        {

            // GetInt with no default gives 0 for a missing key, so with no saved cash every pack
            // is refused. A failed check changes nothing and gives the player no message.
            if (PlayerPrefs.GetInt("TOTAL_CASH") >= 3000)
            {
                PlayerPrefs.SetInt("SLOW_PICKUP_NUMBERS", (PlayerPrefs.GetInt("SLOW_PICKUP_NUMBERS", 0) + 5));

                // Example: with TOTAL_CASH at 4200, buying this pack passes the check,
                // SLOW_PICKUP_NUMBERS rises by 5 and cash drops to 1200.
                PlayerPrefs.SetInt("TOTAL_CASH", PlayerPrefs.GetInt("TOTAL_CASH", 0) - 3000);

                // The redraw comes after both writes so it shows the new counts. It fails if no
                // Game_Manager_CS is found.
                FindObjectOfType<Game_Manager_CS>().GetComponent<Game_Manager_CS>().ShowPlayScreenObjects();
            }


        }
        else if (currentID == "boostpack10")
        {
            if (PlayerPrefs.GetInt("TOTAL_CASH") >= 10000)
            {
                PlayerPrefs.SetInt("BOOST_PICKUP_NUMBERS", (PlayerPrefs.GetInt("BOOST_PICKUP_NUMBERS", 0) + 10));

                PlayerPrefs.SetInt("TOTAL_CASH", PlayerPrefs.GetInt("TOTAL_CASH", 0) - 10000);

                FindObjectOfType<Game_Manager_CS>().GetComponent<Game_Manager_CS>().ShowPlayScreenObjects();
            }


        }
        else if (currentID == "boostpack25")
        {
            if (PlayerPrefs.GetInt("TOTAL_CASH") >= 20000)
            {
                PlayerPrefs.SetInt("BOOST_PICKUP_NUMBERS", (PlayerPrefs.GetInt("BOOST_PICKUP_NUMBERS", 0) + 25));

                PlayerPrefs.SetInt("TOTAL_CASH", PlayerPrefs.GetInt("TOTAL_CASH", 0) - 20000);

                FindObjectOfType<Game_Manager_CS>().GetComponent<Game_Manager_CS>().ShowPlayScreenObjects();
            }


        }
        else if (currentID == "slowmotionspack10")
        {
            if (PlayerPrefs.GetInt("TOTAL_CASH") >= 5000)
            {
                PlayerPrefs.SetInt("SLOW_PICKUP_NUMBERS", (PlayerPrefs.GetInt("SLOW_PICKUP_NUMBERS", 0) + 10));

                PlayerPrefs.SetInt("TOTAL_CASH", PlayerPrefs.GetInt("TOTAL_CASH", 0) - 5000);

                FindObjectOfType<Game_Manager_CS>().GetComponent<Game_Manager_CS>().ShowPlayScreenObjects();
            }


        }
        else if (currentID == "slowmotionspack25")
        {
            if (PlayerPrefs.GetInt("TOTAL_CASH") >= 10000)
            {
                PlayerPrefs.SetInt("SLOW_PICKUP_NUMBERS", (PlayerPrefs.GetInt("SLOW_PICKUP_NUMBERS", 0) + 25));

                PlayerPrefs.SetInt("TOTAL_CASH", PlayerPrefs.GetInt("TOTAL_CASH", 0) - 10000);

                FindObjectOfType<Game_Manager_CS>().GetComponent<Game_Manager_CS>().ShowPlayScreenObjects();
            }


        }
        else if (currentID == "boostandslowmotionspack")
        {
            // This bundle raises two counters for one payment of 50000.
            if (PlayerPrefs.GetInt("TOTAL_CASH",0) >= 50000)
            {
                PlayerPrefs.SetInt("BOOST_PICKUP_NUMBERS", (PlayerPrefs.GetInt("BOOST_PICKUP_NUMBERS", 0) + 30));

                PlayerPrefs.SetInt("SLOW_PICKUP_NUMBERS", (PlayerPrefs.GetInt("SLOW_PICKUP_NUMBERS", 0) + 30));

                PlayerPrefs.SetInt("TOTAL_CASH", PlayerPrefs.GetInt("TOTAL_CASH", 0) - 50000);

                FindObjectOfType<Game_Manager_CS>().GetComponent<Game_Manager_CS>().ShowPlayScreenObjects();
            }


        }
        else if (currentID == "revives")
        {
            if (PlayerPrefs.GetInt("TOTAL_CASH",0) >= 50000)
            {
                PlayerPrefs.SetInt("REVIVE_PICKUP_NUMBERS", (PlayerPrefs.GetInt("REVIVE_PICKUP_NUMBERS", 0) + 10));

                PlayerPrefs.SetInt("TOTAL_CASH", PlayerPrefs.GetInt("TOTAL_CASH", 0) - 50000);

                FindObjectOfType<Game_Manager_CS>().GetComponent<Game_Manager_CS>().ShowPlayScreenObjects();
            }
        }
    }




   

    private void verify()
    {
        status = "Verify function";

    



    }

    private void verification(string data, string signature)
	{
        status = "verificationverification";
    }

   

    private void OnGUIs()
    {


    }
}
