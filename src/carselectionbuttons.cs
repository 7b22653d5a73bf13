/*
 * Runs a car selection screen for five cars, indexed 0 to 4 by the static counter. UI buttons call
 * button(), which moves counter, buys a car with coins held in PlayerPrefs, or loads another
 * scene. Each frame Update wraps counter into range. It then shows only the chosen car with its
 * stat texts and sliders, plus either the unlock or the select button depending on the saved
 * "vehicleN" flag.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class carselectionbuttons : MonoBehaviour
{
    /// <summary>
    /// Lock labels for cars 1 to 4, at indices 0 to 3, because index counter - 1 is used; at least
    /// four entries are needed.
    /// </summary>
    public GameObject[] lockstexts;
    /// <summary>
    /// Static so other scripts, such as newpos, read the same selection; Start sets it to 0
    /// whenever this screen starts.
    /// </summary>
    public static int counter;

    /// <summary>
    /// Models indexed by counter; at least five entries are needed.
    /// </summary>
    public GameObject[] cars;
    public Slider[] sliders;
    public Text[] mytexts;
    public GameObject soundplay, UNLOCKBUTTON, selectBtn;

    // Use this for initialization

    void Start()
    {

        soundplay.GetComponent<AudioSource>().Play();
        // Resets the shared selection so the screen opens on car 0 even if an earlier visit left
        // it elsewhere.
        counter=0;


    }

    // Update is called once per frame
    void Update()
    {
        // Lock state is checked before the wrap below. After "back" from 0, the value -1 skips
        // this block, so car 4's lock state appears one frame later. After "next" from 4, the
        // value 5 reads flag "vehicle5", and the counter == 0 block then overrides the buttons.
        if(counter>0)
        {
            // An unset key reads as 0, so a car stays locked until the unlock branch of button()
            // stores 1.
            if (PlayerPrefs.GetInt("vehicle" + counter)==1)
            {
                UNLOCKBUTTON.SetActive(false);
                selectBtn.SetActive(true);
                if (counter == 1)
                {
                    lockstexts[0].SetActive(false);
                }
                if (counter == 2)
                {
                    lockstexts[1].SetActive(false);
                }
                if (counter == 3)
                {
                    lockstexts[2].SetActive(false);
                }
                if (counter == 4)
                {
                    lockstexts[3].SetActive(false);
                }

            }
            else
            {
       
               
                if (counter == 1)
                {
                    lockstexts[0].SetActive(true);
                }
                if (counter == 2)
                {
                    lockstexts[1].SetActive(true);
                }
                if (counter == 3)
                {
                    lockstexts[2].SetActive(true);
                }
                if (counter == 4)
                {
                    lockstexts[3].SetActive(true);
                }
                UNLOCKBUTTON.SetActive(true);
                selectBtn.SetActive(false);
            }
        }
        // Wraps counter into 0..4, turning 5 into 0 and -1 into 4, so next and back cycle through
        // the five cars.
        if(counter>4)
        {
            counter=0;
        }
        if (counter < 0)
        {
            counter = 4;
        }
        // Car 0 has no lock flag, so it is shown as selectable with every lock label hidden.
        if(counter==0)
        {
            UNLOCKBUTTON.SetActive(false);
            selectBtn.SetActive(true);
            lockstexts[0].SetActive(false);
            lockstexts[1].SetActive(false);
            lockstexts[2].SetActive(false);
            lockstexts[3].SetActive(false);

            mytexts[0].text = "SPEED / ACC.                                 20";
            mytexts[1].text = "HANDLING                                      30";
            mytexts[2].text = "BRAKING                                         35";
            sliders[0].value = 0.2f;
            sliders[1].value = 0.3f;
            sliders[2].value = 0.4f;

            cars[0].SetActive(true);
            cars[1].SetActive(false);
            cars[2].SetActive(false);
            cars[3].SetActive(false);
            cars[4].SetActive(false);



        }
        if (counter == 1)
        {
            mytexts[0].text = "SPEED / ACC.                                 30";
            mytexts[1].text = "HANDLING                                      40";
            mytexts[2].text = "BRAKING                                         45";
            sliders[0].value = 0.5f;
            sliders[1].value = 0.6f;
            sliders[2].value = 0.7f;
            cars[0].SetActive(false);
            cars[1].SetActive(true);
            cars[2].SetActive(false);
            cars[3].SetActive(false);
            cars[4].SetActive(false);

        }
        if (counter == 2)
        {
            mytexts[0].text = "SPEED / ACC.                                 50";
            mytexts[1].text = "HANDLING                                      60";
            mytexts[2].text = "BRAKING                                         65";
            sliders[0].value = 0.8f;
            sliders[1].value = 0.9f;
            sliders[2].value = 1.0f;
            cars[0].SetActive(false);
            cars[1].SetActive(false);
            cars[2].SetActive(true);
            cars[3].SetActive(false);
            cars[4].SetActive(false);

        }
        if (counter == 3)
        {
            mytexts[0].text = "SPEED / ACC.                                 60";
            mytexts[1].text = "HANDLING                                      70";
            mytexts[2].text = "BRAKING                                         85";
            sliders[0].value = 1.0f;
            sliders[1].value = 1.0f;
            sliders[2].value = 1.0f;

            cars[0].SetActive(false);
            cars[1].SetActive(false);
            cars[2].SetActive(false);
            cars[3].SetActive(true);
            cars[4].SetActive(false);
        }
        if (counter == 4)
        {
            mytexts[0].text = "SPEED / ACC.                                 70";
            mytexts[1].text = "HANDLING                                      80";
            mytexts[2].text = "BRAKING                                         100";
            sliders[0].value = 1.0f;
            sliders[1].value = 1.0f;
            sliders[2].value = 1.0f;
            cars[0].SetActive(false);
            cars[1].SetActive(false);
            cars[2].SetActive(false);
            cars[3].SetActive(false);
            cars[4].SetActive(true);

        }
    }

    /// <summary>
    /// Handles UI buttons by the string s, which can match at most one case; other strings do
    /// nothing.
    /// </summary>
    public void button(String s)
    {
       
        if (s == "next")
        {
           
            // No range check here; Update wraps the value on its next run.
            counter++;
            soundplay.GetComponent<AudioSource>().Play();
        }
           
        if (s == "back")
        {
          
                
            counter--;
            Debug.Log(""+counter);
            soundplay.GetComponent<AudioSource>().Play();
                
            


        }
        if (s == "select")
        {
            // Loads the scene named "ModSelection"; the static counter keeps its value across the
            // load.
            Application.LoadLevel("ModSelection");
        }
        if (s == "unlock")
        {
            Debug.Log("hahahahahahh");
      

            // Prices are 500 for car 1, 10000 for car 2, 40000 for car 3 and 80000 for car 4. For
            // example, 12000 coins on car 2 leave 2000 and set vehicle2 to 1, and the next Update
            // then swaps unlock for select. With too few coins, or on car 0, nothing changes.
            if ((counter==1)&&(PlayerPrefs.GetInt("coins")>=500))
            {
                  PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") - 500);
                  PlayerPrefs.SetInt("vehicle1", 1);
                  // Writes the new coin total and flag to storage now instead of at quit.
                  PlayerPrefs.Save();
               
            }
           
            if ((counter == 2) && (PlayerPrefs.GetInt("coins") >= 10000))
            {
                  PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") - 10000);
                  PlayerPrefs.SetInt("vehicle2", 1);
                  PlayerPrefs.Save();
              
            }
            if ((counter == 3) && (PlayerPrefs.GetInt("coins") >= 40000))
            {
                  PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") - 40000);
                  PlayerPrefs.SetInt("vehicle3", 1);
                  PlayerPrefs.Save();
               
            }
            if ((counter == 4) && (PlayerPrefs.GetInt("coins") >=80000))
            {
                Debug.Log("Unloack Butrton  80000:");
                PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") - 80000);
                PlayerPrefs.SetInt("vehicle4", 1);
                PlayerPrefs.Save();

            }
        }
        if (s == "backed")
        {
            Application.LoadLevel("mainmeu");
        }

    }
}
