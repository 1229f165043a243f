/*
 * Runs one level's HUD and end-of-level flow. Each frame it copies the girl count and the player's
 * money into text and starts Defeat once HP reaches zero. Other code lowers enemiesNumber or
 * girlsNumber and then calls the matching check method, which starts Victory at zero. Both end
 * sequences wait, show a window and an ad unless "AdsRemoved" is nonzero, then load the "Menu"
 * scene.
 */
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.Characters.ThirdPerson;

public class ScoresControl : MonoBehaviour
{
    public GameObject startWindow;
    public GameObject victoryWindow;
    public GameObject pauseWindow;
    public GameObject defeatWindow;
    public Text earnedMoney;

    public int enemiesNumber;
    public int girlsNumber;
    public Text girlsNumberText;
    public Text currentMoneyText;

    public int LevelNumber = 1;

    private ThirdPersonCharacter character;
    private bool defeated;
    private bool won;

    private InterstitialAd interstitial;

    private void Awake()
    {
        RequestInterstitial();
        character = GameObject.FindGameObjectWithTag("Player").GetComponent<ThirdPersonCharacter>();
    }

    private void Start()
    {
        // With ads allowed, the first ad comes 15 seconds after start and then one every 140
        // seconds.
        if (PlayerPrefs.GetInt("AdsRemoved") == 0)
            InvokeRepeating(nameof(ShowInterstitialAd), 15, 140);
        victoryWindow.SetActive(false);
        pauseWindow.SetActive(false);
        defeatWindow.SetActive(false);
        Destroy(startWindow, 5f);
    }

    public void ShowInterstitialAd()
    {
        if (PlayerPrefs.GetInt("AdsRemoved") == 0)
            Advertisement.Show();
    }

    private void RequestInterstitial()
    {
    }

    private void Update()
    {
        girlsNumberText.text = girlsNumber.ToString();
        currentMoneyText.text = character.currentMoney.ToString();

        // Defeat sets the defeated flag before its first yield, so it starts only once even though
        // Update keeps seeing HP at or below zero.
        if (character.PlayerHP <= 0 && !defeated)
        {
            StartCoroutine(Defeat());
        }
    }

    public void checkEnemiesNumber()
    {
        // Zero or fewer enemies starts Victory; its won flag keeps repeated calls from stacking.
        if (enemiesNumber <= 0)
        {
            StartCoroutine(Victory());
        }
        else
        {
            victoryWindow.SetActive(false);
        }
    }

    public void checkGirlsNumber()
    {
        if (girlsNumber <= 0)
        {
            StartCoroutine(Victory());
        }
        else
        {
            victoryWindow.SetActive(false);
        }
    }

    public void GoToMenu()
    {
        // Time scale carries over between scenes, so it is reset here, or a paused game would stay
        // frozen in the menu.
        Time.timeScale = 1f;
        ShowInterstitialAd();
        SceneManager.LoadScene("Menu");
    }

    public void Pause()
    {
        ShowInterstitialAd();
        RequestInterstitial();
        pauseWindow.SetActive(true);
        Time.timeScale = 0f;
    }

    public void ContinueGame()
    {
        ShowInterstitialAd();
        RequestInterstitial();
        pauseWindow.SetActive(false);
        Time.timeScale = 1f;
    }


    private System.Collections.IEnumerator Victory()
    {
        if (won)
            yield break;
        won = true;
        RequestInterstitial();
        yield return new WaitForSeconds(7f);
        victoryWindow.SetActive(true);
        earnedMoney.text = character.currentMoney + "$";
        // Earned money is added to the saved total, and CompletedLevels only rises: replaying
        // level 2 after finishing level 5 leaves it at 5.
        PlayerPrefs.SetInt("AllMoney", PlayerPrefs.GetInt("AllMoney") + character.currentMoney);
        if (PlayerPrefs.GetInt("CompletedLevels") < LevelNumber)
        {
            PlayerPrefs.SetInt("CompletedLevels", LevelNumber); //Сохранение того, что уровень был пройден
        }
        yield return new WaitForSeconds(10f);
        ShowInterstitialAd();
        SceneManager.LoadScene("Menu");
    }

    public System.Collections.IEnumerator Defeat()
    {
        defeated = true;
        RequestInterstitial();
        yield return new WaitForSeconds(7f);
        defeatWindow.SetActive(true);
        ShowInterstitialAd();
        yield return new WaitForSeconds(5f);
        // Restores normal speed in case the game was paused when defeat began.
        Time.timeScale = 1f;
        SceneManager.LoadScene("Menu");
    }
}
