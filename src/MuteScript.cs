/*
 * Stores the sound setting as "ON" or "OFF" under the AudioStatus key in PlayerPrefs and applies
 * it through the global AudioListener volume, 1 or 0. The button sprite is kept in step with the
 * setting. Enabling the component reapplies the saved setting, and audioONOFF flips it.
 */
using UnityEngine;
using UnityEngine.UI;

public class MuteScript : MonoBehaviour {

    public Sprite imageOffSprite;
    public Sprite imageOnSprite;

    public Image muteButtonImage;

    private void OnEnable()
    {
        setImages();
    }

    public void audioONOFF()
    {
        // A missing key counts as ON, so the first toggle turns sound off.
        string audioStatus = PlayerPrefs.GetString("AudioStatus", "ON");

        if (audioStatus == "ON")
        {
            PlayerPrefs.SetString("AudioStatus", "OFF");
            muteButtonImage.sprite = imageOffSprite;
            muteEverything();
        }
        else {
            PlayerPrefs.SetString("AudioStatus", "ON");
            muteButtonImage.sprite = imageOnSprite;
            unMuteEverything();
        }
    }

    public void setImages()
    {
        string audioStatus = PlayerPrefs.GetString("AudioStatus", "ON");

        // Any stored value other than "ON" is treated as off here, and audioONOFF switches such a
        // value to "ON".
        if (audioStatus == "ON")
        {
            unMuteEverything();
            muteButtonImage.sprite = imageOnSprite;

        }
        else
        {
            muteEverything();
            muteButtonImage.sprite = imageOffSprite;
        }

    }

    private void unMuteEverything() {
        AudioListener.volume = 1f;
    }

    private void muteEverything()
    {
        AudioListener.volume = 0f;
    }



}
