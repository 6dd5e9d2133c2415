/*
 * Gives a random gift from one tier, shows the result text, can hide the tier buttons and then
 * shows a done button. GiftMessage sends the configured message name to a target object.
 */
using UnityEngine;
using UnityEngine.UI;

public class RandomCardGiftGenerator : MonoBehaviour
{
    public Text CardResultShowText;
    public GameObject[] Buttons;
    public RandomCardTier[] Tiers;
    public GameObject GameObjectToRecieveMessageAfterGiftRecieve;
    public string Message; 
    public GameObject DoneButton;
    public bool HideButtonsOnGiftGive = true;
	// Use this for initialization
	void Start ()
    {
        if (DoneButton != null)
        {
            DoneButton.SetActive(false);
        }
        
        // If an object named RandomCardResult exists, its Text replaces the text set in the
        // inspector.
        GameObject go = GameObject.Find("RandomCardResult");
        if (go != null)
        {
            CardResultShowText = go.GetComponent<Text>();
	    }
    	
	}
    public void GiveRandomGiftFromTier(int t)
    {
        Debug.Log("Tier " + t); 
        // t indexes Tiers directly, so it must lie between 0 and Tiers.Length - 1.
        string tierItem =  Tiers[t].GiveRandomGift();
        if(CardResultShowText != null)
        {
            CardResultShowText.text = tierItem;
        }
        if (HideButtonsOnGiftGive)
        {
            for (int i = 0; i < Buttons.Length; i++)
            {
                Buttons[i].SetActive(false);
            }
        }
        Debug.Log("Gift Message 1");
        if (DoneButton != null)
        {
            DoneButton.SetActive(true);
        }
    }
    public void GiftMessage()
    {
        Debug.Log("Gift Message 2");
        // Does not fail if no component on the target handles the message.
        GameObjectToRecieveMessageAfterGiftRecieve.SendMessage(Message, SendMessageOptions.DontRequireReceiver);
    }
    public void GiveRandomGiftWithSelectedLevel()
    {
            int SelectedLevel = PlayerPrefs.GetInt ("SelectedLevel");
            int TotalLevels = PlayerPrefs.GetInt ("TotalLevels");
            // The float cast avoids integer division. For example, SelectedLevel 3 of 10 with 4
            // tiers gives 0.3 × 4 = 1.2, and truncation picks tier 1.
            float ratioOfSelectedLevel = (float)SelectedLevel / TotalLevels;
            float selectedTier = ratioOfSelectedLevel * GetTotalTiersCount(); 
            Debug.Log("Selected Tier is " + SelectedLevel + "  Tier " + TotalLevels);
            GiveRandomGiftFromTier((int) selectedTier);   
    }
    public int GetTotalTiersCount()
    {
        return Tiers.Length;
    }

    // Update is called once per frame
    void Update ()
    {
    
    }
}
