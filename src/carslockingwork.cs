/*
 * Each frame shows the garage panel for the car picked by
 * GarageController_Script1.carsButtonCounter, hides the other five, and offers either the select
 * button or the buy button for it. Car 1 can always be selected. Cars 2 to 6 show the buy button
 * while their unlockNcar pref is 0, which is also what a missing key reads, and show the select
 * button once it is 1. Every matching block sets all eight objects, and at most one block can
 * match a given counter and pref value, so the order of the blocks does not matter.
 */
using System;
using UnityEngine;

[Serializable]
public class carslockingwork : MonoBehaviour
{
    /// <summary>
    /// One panel per car, cars 1 to 6, in counter order.
    /// </summary>
    public GameObject car1panel;

    public GameObject car2panel;

    public GameObject car3panel;

    public GameObject car4panel;

    public GameObject car5panel;

    public GameObject car6panel;

    /// <summary>
    /// carbutton and buybutton alternate: after any block runs, exactly one of them is active.
    /// </summary>
    public GameObject carbutton;

    public GameObject buybutton;

    public virtual void Start()
    {
    }

    /// <summary>
    /// The prefs are read again every frame, so a changed unlock value takes effect on the next
    /// Update.
    /// </summary>
    public virtual void Update()
    {
        // The first car has no unlock pref and always gets the select button.
        if (GarageController_Script1.carsButtonCounter == 1)
        {
            car1panel.SetActive(true);
            car2panel.SetActive(false);
            car3panel.SetActive(false);
            car4panel.SetActive(false);
            car5panel.SetActive(false);
            car6panel.SetActive(false);
            carbutton.SetActive(true);
            buybutton.SetActive(false);
        }

        // Locked state: the panel is still shown, but only the buy button is offered.
        if (PlayerPrefs.GetInt("unlock2car") == 0 && GarageController_Script1.carsButtonCounter == 2)
        {
            car1panel.SetActive(false);
            car2panel.SetActive(true);
            car3panel.SetActive(false);
            car4panel.SetActive(false);
            car5panel.SetActive(false);
            car6panel.SetActive(false);
            carbutton.SetActive(false);
            buybutton.SetActive(true);
        }

        // Unlocked state for the same counter; a pref value other than 0 or 1 matches neither
        // block, so the panels from the previous frame stay as they were.
        if (PlayerPrefs.GetInt("unlock2car") == 1 && GarageController_Script1.carsButtonCounter == 2)
        {
            car1panel.SetActive(false);
            car2panel.SetActive(true);
            car3panel.SetActive(false);
            car4panel.SetActive(false);
            car5panel.SetActive(false);
            car6panel.SetActive(false);
            carbutton.SetActive(true);
            buybutton.SetActive(false);
        }

        // Cars 3 to 6 repeat the same locked and unlocked pair, each with its own pref key.
        if (PlayerPrefs.GetInt("unlock3car") == 0 && GarageController_Script1.carsButtonCounter == 3)
        {
            car1panel.SetActive(false);
            car2panel.SetActive(false);
            car3panel.SetActive(true);
            car4panel.SetActive(false);
            car5panel.SetActive(false);
            car6panel.SetActive(false);
            carbutton.SetActive(false);
            buybutton.SetActive(true);
        }

        if (PlayerPrefs.GetInt("unlock3car") == 1 && GarageController_Script1.carsButtonCounter == 3)
        {
            car1panel.SetActive(false);
            car2panel.SetActive(false);
            car3panel.SetActive(true);
            car4panel.SetActive(false);
            car5panel.SetActive(false);
            car6panel.SetActive(false);
            carbutton.SetActive(true);
            buybutton.SetActive(false);
        }

        if (PlayerPrefs.GetInt("unlock4car") == 0 && GarageController_Script1.carsButtonCounter == 4)
        {
            car1panel.SetActive(false);
            car2panel.SetActive(false);
            car3panel.SetActive(false);
            car4panel.SetActive(true);
            car5panel.SetActive(false);
            car6panel.SetActive(false);
            carbutton.SetActive(false);
            buybutton.SetActive(true);
        }

        if (PlayerPrefs.GetInt("unlock4car") == 1 && GarageController_Script1.carsButtonCounter == 4)
        {
            car1panel.SetActive(false);
            car2panel.SetActive(false);
            car3panel.SetActive(false);
            car4panel.SetActive(true);
            car5panel.SetActive(false);
            car6panel.SetActive(false);
            carbutton.SetActive(true);
            buybutton.SetActive(false);
        }

        if (PlayerPrefs.GetInt("unlock5car") == 0 && GarageController_Script1.carsButtonCounter == 5)
        {
            car1panel.SetActive(false);
            car2panel.SetActive(false);
            car3panel.SetActive(false);
            car4panel.SetActive(false);
            car5panel.SetActive(true);
            car6panel.SetActive(false);
            carbutton.SetActive(false);
            buybutton.SetActive(true);
        }

        if (PlayerPrefs.GetInt("unlock5car") == 1 && GarageController_Script1.carsButtonCounter == 5)
        {
            car1panel.SetActive(false);
            car2panel.SetActive(false);
            car3panel.SetActive(false);
            car4panel.SetActive(false);
            car5panel.SetActive(true);
            car6panel.SetActive(false);
            carbutton.SetActive(true);
            buybutton.SetActive(false);
        }

        if (PlayerPrefs.GetInt("unlock6car") == 0 && GarageController_Script1.carsButtonCounter == 6)
        {
            car1panel.SetActive(false);
            car2panel.SetActive(false);
            car3panel.SetActive(false);
            car4panel.SetActive(false);
            car5panel.SetActive(false);
            car6panel.SetActive(true);
            carbutton.SetActive(false);
            buybutton.SetActive(true);
        }

        // A counter outside 1 to 6 matches no block and leaves every object unchanged.
        if (PlayerPrefs.GetInt("unlock6car") == 1 && GarageController_Script1.carsButtonCounter == 6)
        {
            car1panel.SetActive(false);
            car2panel.SetActive(false);
            car3panel.SetActive(false);
            car4panel.SetActive(false);
            car5panel.SetActive(false);
            car6panel.SetActive(true);
            carbutton.SetActive(true);
            buybutton.SetActive(false);
        }
    }
}
