/*
 * Runs the game scene's single controller. Awake sets 60 fps and keeps one instance. Start puts
 * the game in the waiting state, shows the waiting panel and places the edge objects on the
 * camera's visible borders. Other methods switch UI panels by name, hand out colors from a
 * shuffled list and show toasts. Buttons are routed to scene loads, the leaderboard, settings and
 * ad removal.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using GoogleMobileAds.Api;

public class GameController : MonoBehaviour {

	// Make GameController a singleton instance
    public static GameController instance = null;

    public GameStates stateOfTheGame;

    /// <summary>
    /// Order matters: showPanel addresses panels by index, with 0 start, 1 waiting, 2 in-game, 3
    /// game over and 4 one more chance.
    /// </summary>
    public List<GameObject> uiPanels;

    public GameObject leftEdge;
    public GameObject rightEdge;
    public GameObject TopEdge;
    public GameObject bottomEdge;

    public bool tutorialUp;
    public bool oneMoreChanceUsed;
    public bool videoWatchedForBoosts;

    public GameObject toast;
    public Text toastMessage;

    public Button removeAdsButton;
    public Sprite removeAdsSprite;
    public Sprite adsRemovedSprite;

    public AudioSource soundManager;

    public List<Color> colors;

    /// <summary>
    /// Index of the color last returned; when it is 0, the next call reshuffles the list.
    /// </summary>
    int colorsCounter = 0;

    public GameObject settingsPanel;

    /// <summary>
    /// Advances the counter before reading, so with 3 colors the calls return indices 1, 2 and 0,
    /// then the list is reshuffled and the cycle repeats. With one color, every call reshuffles and
    /// returns it; an empty list makes the final read throw.
    /// </summary>
    public Color getTheNextColor() {
        if (colorsCounter == 0)
        {
            //let's shuffle the list

            for (int i = 0; i < colors.Count; i++)
            {
                // Swaps each slot with a slot picked anywhere in the list, reordering the shared
                // list itself rather than a copy.
                var index = Random.Range(0, colors.Count);
                var obj = colors[index];
                colors[index] = colors[i];
                colors[i] = obj;
            }
        }
        colorsCounter++;
        if (colorsCounter >= colors.Count)
        {
            colorsCounter = 0;
        }


        return colors[colorsCounter];
    }
    /// <summary>
    /// Shows the ads-removed sprite only when adsBought reports a purchase.
    /// </summary>
    public void setRemoveAdsButtonImage() {
        if (adsBought())
        {
            removeAdsButton.GetComponent<Image>().sprite = adsRemovedSprite;
        }
        else {
            removeAdsButton.GetComponent<Image>().sprite = removeAdsSprite;
        }
    }

    /// <summary>
    /// Only a stored ADSREMOVED value of exactly 1 counts as bought; a missing key reads as 0.
    /// </summary>
    public static bool adsBought() {
        if (PlayerPrefs.GetInt("ADSREMOVED", 0) != 1)
        {
            return false;
        }
        return true;
    }
    public void rewardTheUserForBoosts() {
    }

    public void watchVideoForBoost()
    {
    }
    public void showToast(string message) {
        // Concatenating with string.Empty turns a null message into an empty string.
        toastMessage.text = string.Empty + message;
        toast.SetActive(true);

    }

    /// <summary>
    /// Every instance sets 60 fps before the duplicate check; a second controller destroys its own
    /// game object and leaves instance pointing at the first.
    /// </summary>
    void Awake()
    {
        Application.targetFrameRate = 60;
        // If the instance is empty then define it
        if (instance == null)
        {
            instance = this;
        }
        else if (instance != this)
        {
            Destroy(gameObject);
        }
    }

    /// <summary>
    /// Maps a panel name to its list index and activates only that entry. Unknown names fall back
    /// to 0, the start panel, and an index past the end of the list hides every panel. For example,
    /// ingamePanel shows entry 2 and hides 0, 1, 3 and 4.
    /// </summary>
    public void showPanel(string panelName)
    {
        int indexToShow = 0;

        if (panelName == UIPanelsName.waitingToStartPanel.ToString())
        {
            indexToShow = 1;
        }

        if (panelName == UIPanelsName.ingamePanel.ToString())
        {
            indexToShow = 2;
        }

        if (panelName == UIPanelsName.oneMoreChancepanel.ToString())
        {
            indexToShow = 4;
        }

        if (panelName == UIPanelsName.gameoverPanel.ToString())
        {
            indexToShow = 3;
        }
        if (panelName == UIPanelsName.startPanel.ToString())
        {
            indexToShow = 0;
        }

        //now go throug the panels and show only the one at index indexToShow

        for (int i = 0; i < uiPanels.Count; i++)
        {
            if (indexToShow == i)
            {
                uiPanels[i].SetActive(true);
            }
            else
            {
                uiPanels[i].SetActive(false);
            }
        }
    }

    void Start()
    {
        stateOfTheGame = GameStates.waitingToStart;
        showPanel(UIPanelsName.waitingToStartPanel.ToString());
        setBoundry();
    }

    /// <summary>
    /// Returns to the waiting panel and state, the same pair Start sets.
    /// </summary>
    public void startButtonClicked() {
        showPanel(UIPanelsName.waitingToStartPanel.ToString());
        stateOfTheGame = GameStates.waitingToStart;
    }

    /// <summary>
    /// Half the visible width is orthographicSize times aspect, so size 5 at aspect 0.5625 gives
    /// -2.8125 here, and top and bottom are 5 and -5. All four edges are measured from the world
    /// origin, not from the camera's position.
    /// </summary>
    public float getLeftEdge() {
        return -Camera.main.orthographicSize * Camera.main.aspect;
    }

    public float getRightEdge()
    {
        return Camera.main.orthographicSize * Camera.main.aspect;
    }

    public float getTopEdge()
    {
        return Camera.main.orthographicSize;
    }

    public float getBottomEdge()
    {
        return -Camera.main.orthographicSize;
    }

    /// <summary>
    /// Runs once from Start, so the edge objects keep these positions if the camera's size or
    /// aspect changes later; the Vector2 values put z at 0.
    /// </summary>
    void setBoundry() {
        leftEdge.transform.position = new Vector2(-Camera.main.orthographicSize*Camera.main.aspect,0);
        rightEdge.transform.position = new Vector2(Camera.main.orthographicSize * Camera.main.aspect , 0);
        TopEdge.transform.position = new Vector2(0,Camera.main.orthographicSize);
        bottomEdge.transform.position = new Vector2(0, -Camera.main.orthographicSize);
    }

    /// <summary>
    /// Delegates to the Leaderboard singleton, which does nothing unless the player is signed in.
    /// </summary>
    public void showLeaderboard() {
        Leaderboard.instance.showLeaderboard();
    }

    public void showWatchVideoPanal() {
    }

    public void yesButtonToContineCliked() {
    }

    public void rewardTheUser() {
    }

    void showPlayer() {
    }

    public void commitGameOver() {
    }

    /// <summary>
    /// Returns true for one or more elements; a null array throws on the Length read.
    /// </summary>
    bool checkIFArrayListIsNotEmpty(GameObject[] arrayList)
    {
        if (arrayList.Length > 0)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Loads scenes by name, so GameScene and ShopScene must be in the build settings.
    /// </summary>
    public void restartGame()
    {
        SceneManager.LoadScene("GameScene");
    }

    public void loadShopScene()
    {
        SceneManager.LoadScene("ShopScene");
    }

    public void showSettings() {
        settingsPanel.SetActive(true);
    }

    public void hideSettings()
    {
        settingsPanel.SetActive(false);
    }

    /// <summary>
    /// Both purchase buttons forward to the AdRemover singleton.
    /// </summary>
    public void removeAds() {
        AdRemover.instance.removeAds();
    }

    public void restoreIAP() {
        AdRemover.instance.RestorePurchases();
    }
}
