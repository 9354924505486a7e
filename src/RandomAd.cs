/*
 * Shows one randomly chosen in-house promo sprite. Start clears the static AdLoaded flag, and the
 * next Update picks an index from 0 to AdList.Length-1, stores it in AdNumber and sets it as the
 * Image override sprite; the flag then stops further picks.
 */
using UnityEngine;
using UnityEngine.UI;

public class RandomAd : MonoBehaviour {
    public Sprite[] AdList;
    public static int AdNumber;
    public static bool AdLoaded;

    private int randomNumber;
    private int nextValue;
    private bool newValue;

	// Use this for initialization
	void Start () {
        AdLoaded = false;
	}
	
	// Update is called once per frame
	void Update () {
        if(!AdLoaded)
            loadAd();

    }

     void loadAd() {
        
        AdNumber = UnityEngine.Random.Range(0, AdList.Length);
        gameObject.GetComponent<Image>().overrideSprite = AdList[AdNumber];

        AdLoaded = true;

    }


}
