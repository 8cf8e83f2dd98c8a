/*
 * Quit dialog handlers: confirming destroys the AdManager's interstitial ad before quitting the
 * application, and cancelling reloads the Main scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class QuitControl : MonoBehaviour
{
    public void YesQuit()
    {
        AdmobControler Adcontroler = GameObject.Find("AdManager").GetComponent<AdmobControler>();
        Adcontroler.DestroyInterstitial();
        Application.Quit();
    }

    public void CancelQuit()
    {
        SceneManager.LoadScene("Main");
    }


}
