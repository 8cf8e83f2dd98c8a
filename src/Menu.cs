using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Menu : MonoBehaviour
{
    public Button ButtonWatchAd;
    public Text txtpoint;
    public Text txtbird;
    AdmobControler Adcontroler;

    void Awake()
    {
        Adcontroler = GameObject.Find("AdManager").GetComponent<AdmobControler>();
    }

    // Use this for initialization
    void Start()
    {
        // The ad button state is set only once, at scene start, from whether a rewarded video is
        // already loaded.
        if (Adcontroler.rewardBasedVideo.IsLoaded())
        {
            ButtonWatchAd.interactable = true;
        }
        else
        {
            ButtonWatchAd.interactable = false;
        }
		txtbird.text = "Bird  " + Score.Live;
		txtpoint.text = "Total Point  " + Score.point;

	}

    /// <summary>
    /// Disable the watch-ad button once the ad is closed
    /// </summary>
    public void Adsclosed()
    {
        ButtonWatchAd.interactable = false;
    }

    public void TontonIklan()
    {
        Adcontroler.ShowAdRewardVideo();
    }


    /// <summary>
    /// Tukar Point Unity ke Bird karakter
    /// Per 1 bird tukar harga 7 Point
    /// </summary>
    public void AmbilPoint()
    {
        // A bird costs 7 points and nothing changes below 7; for example, 20 points become 13 and
        // Live rises by one.
        if (Score.point - 7 >= 0)
        {
            Score.point -= 7;
            // Points and lives are saved right away, so Score.Start reads the traded values back
            // on the next load.
            PlayerPrefs.SetInt("PointKey", Score.point);
            txtpoint.text = "Total Point  " + Score.point;

            Score.Live += 1;
            PlayerPrefs.SetInt("LiveKey", Score.Live);
            txtbird.text = "Bird  " + Score.Live;
        }
    }

    /// <summary>
    /// Add 4 Bird to total 4++
    /// </summary>
    public void Add4Bird()
    {
        Score.Live += 4;
        PlayerPrefs.SetInt("LiveKey", Score.Live);
        txtbird.text = "Bird " + Score.Live;
    }


    /// <summary>
    /// Balik ke main scene
    /// </summary>

    public void ToMain()
    {
        SceneManager.LoadScene("Main");
    }
}
