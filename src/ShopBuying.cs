/*
 * Switches the shop UI every frame according to the static GunSelection.counter. Counter 0 shows
 * the select button and no price panel. Counter 1 shows price panel 0, plus the select button only
 * when the saved score is above 1000. Counters 2 to 4 always show the unlock button with price
 * panel 1 to 3. ButtonPressed takes a string from UI events and opens or closes the unlock panel.
 */
using UnityEngine;


public class ShopBuying : MonoBehaviour
{
    public GameObject UnlockPanel;
    /// <summary>
    /// Needs at least four entries, because each branch of Update sets indexes 0 to 3.
    /// </summary>
    public GameObject[] PricesPAnel;
    public GameObject unlockButton;
    public GameObject SelectButton;

    // Use this for initialization
    void Start()
    {
        UnlockPanel.SetActive(false);
        SelectButton.SetActive(true);
        unlockButton.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        // Counter values outside 0 to 4 match no branch, so the buttons and panels keep whatever
        // state they last had.
        if (GunSelection.counter == 1)
        {
            // Strictly greater, so a score of exactly 1000 still shows the unlock button; a
            // missing score key reads as 0.
            if (PlayerPrefs.GetInt("score") > 1000)
            {
                SelectButton.SetActive(true);
                unlockButton.SetActive(false);
            }
            else
            {
                SelectButton.SetActive(false);
                unlockButton.SetActive(true);
            }
            PricesPAnel[0].SetActive(true);
            PricesPAnel[1].SetActive(false);
            PricesPAnel[2].SetActive(false);
            PricesPAnel[3].SetActive(false);
        }

        if (GunSelection.counter == 0)
        {
            SelectButton.SetActive(true);
            unlockButton.SetActive(false);
            PricesPAnel[0].SetActive(false);

            PricesPAnel[1].SetActive(false);

            PricesPAnel[2].SetActive(false);

            PricesPAnel[3].SetActive(false);
        }
        if (GunSelection.counter == 2)
        {
            SelectButton.SetActive(false);
            unlockButton.SetActive(true);
            PricesPAnel[0].SetActive(false);

            PricesPAnel[1].SetActive(true);

            PricesPAnel[2].SetActive(false);

            PricesPAnel[3].SetActive(false);
        }
        if (GunSelection.counter == 3)
        {
            SelectButton.SetActive(false);
            unlockButton.SetActive(true);
            PricesPAnel[0].SetActive(false);

            PricesPAnel[1].SetActive(false);

            PricesPAnel[2].SetActive(true);

            PricesPAnel[3].SetActive(false);
        }
        if (GunSelection.counter == 4)
        {
            SelectButton.SetActive(false);
            unlockButton.SetActive(true);
            PricesPAnel[0].SetActive(false);

            PricesPAnel[1].SetActive(false);

            PricesPAnel[2].SetActive(false);

            PricesPAnel[3].SetActive(true);
        }

    }
    /// <summary>
    /// Compares exact strings, so any other value leaves the unlock panel as it is.
    /// </summary>
    public void ButtonPressed(string s)
    {
        if (s == "unlock")
        {
            UnlockPanel.SetActive(true);
        }
        if (s == "cancil")
        {
            UnlockPanel.SetActive(false);
        }
        if (s == "buy")
        {

        }
    }
}
