/*
 * Menu button handlers: one shows the how-to panel, the other loads the scene whose name the
 * button passes in.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MainMenuScript : MonoBehaviour
{
    public GameObject howTo;
    void Start()
    {
        
    }

    void Update()
    {
        
    }
    public void openHowto()
    {
        howTo.SetActive(true);
    }

    public void LoadSceneByBtn(string scenestring)
    {
        SceneManager.LoadScene(scenestring);
    }

}
