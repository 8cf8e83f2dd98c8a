using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;

public class LoadScene : MonoBehaviour
{
// Start is called before the first frame update
void Start()
{
StartCoroutine(LoadToMain());
}

private IEnumerator LoadToMain()
{
yield return new WaitForSeconds(5f);
// "Main" must be listed in the build's scenes.
SceneManager.LoadScene("Main");
}
}
