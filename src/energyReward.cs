/*
 * Adds one energy point every newEnergyInTime seconds while energy is below 5, timed from a reward
 * time saved as a string under "LateTimeRewarded", and offers an instant refill to 5 for 300 cash.
 * OnEnable reads that time and sets the panel to its full or counting state. FixedUpdate counts
 * down, grants the point and refreshes the mainmenu UI.
 */
using System;
using UnityEngine;
using UnityEngine.UI;


public class energyReward : MonoBehaviour
{
    public Text energyTimeText;
    public float newEnergyInTime = 300f;
    public GameObject buyButton;
    DateTime lastTimeRewarded;
    bool calculateEnergy;
    mainmenu _main;

    private void OnEnable()
    {
        _main = FindObjectOfType<mainmenu>();

        // With no saved time, the countdown starts from the moment the panel opens.
        lastTimeRewarded = Convert.ToDateTime(PlayerPrefs.GetString("LateTimeRewarded", DateTime.Now.ToString()));

        if (GameValues.energy < 5)
        {
            calculateEnergy = true;
            buyButton.SetActive(true);
        }
        else
        {
            energyTimeText.text = "Your Energy is full, you are rewarded 1 energy in 5 minutes upto maximum 5 energys.";
            calculateEnergy = false;
            buyButton.SetActive(false);
        }
        
    }

    // Use this for initialization
    void Start()
    {
    }

    private void OnDisable()
    {
    }

    private void FixedUpdate()
    {
        if (GameValues.energy < 5)
        {
            // Time left until the next point: last reward time plus newEnergyInTime (5 minutes)
            // minus now. For a reward 3:20 ago this gives 1:40, shown as "01 : 40".
            TimeSpan timeToNextEnergy = (lastTimeRewarded - DateTime.Now).Add(TimeSpan.FromSeconds(newEnergyInTime));

            // A point is granted once less than one second remains. The saved time is then reset
            // to now, so any time past one full interval still gives only a single point, not
            // several.
            if (timeToNextEnergy.TotalSeconds < 1)
            {
                GameValues.AddEnergy(1);
                _main.updateUIs();
                PlayerPrefs.SetString("LateTimeRewarded", DateTime.Now.ToString());
                lastTimeRewarded = DateTime.Now;
                if (GameValues.energy > 4)
                {
                    calculateEnergy = false;
                    energyTimeText.text = "Your Energy is full, you are rewarded 1 energy in 5 minutes upto maximum 5 energys.";
                    buyButton.SetActive(false);
                }
            }
            else
            {
                energyTimeText.text = String.Format("Next Energy in  {0:D2} : {1:D2}", timeToNextEnergy.Minutes, timeToNextEnergy.Seconds);
            }
        }
    }

    public void buyEnergy()
    {
        // The refill costs 300.
        if (GameValues.cash >= 300)
        {
            GameValues.AddCash(-300);
            // Sets energy to exactly 5 directly, whatever the current value, instead of going
            // through AddEnergy.
            GameValues.energy = 5;
            PlayerPrefs.SetInt("energy", 5);
            _main.showButtonEffect();
            _main.showPopup("Your Energy is full now.");
            energyTimeText.text = "Your Energy is full, you are rewarded 1 energy in 5 minutes upto maximum 5 energys.";
            calculateEnergy = false;
            buyButton.SetActive(false);
            _main.updateUIs();
        }
        else
        {
            _main.showPopup("You do not have enough cash to refill energy.");
        }
    }
}
