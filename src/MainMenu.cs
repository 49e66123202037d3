/*
 * Handles the main menu buttons: each plays a click, then Camera loads scene 1, About toggles
 * between the about panel and the character, and Exit quits; Start shows the app version.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using TMPro;

public class MainMenu : MonoBehaviour
{
    public TextMeshProUGUI appversion;

    public GameObject panelAbout, character;
    public AudioSource _audiosource;
    public AudioClip button;

    /// <summary>
    /// False until the first About press, so the panel opens first and then alternates with the
    /// character.
    /// </summary>
    private bool boolAbout;

    public void Camera()
    {
        _audiosource.PlayOneShot(button);
        SceneManager.LoadScene(1);
    }

    public void About()
    {
        _audiosource.PlayOneShot(button);
        if (!boolAbout)
        {
            panelAbout.SetActive(true);
            character.SetActive(false);
            boolAbout = true;
        }
        else
        {
            panelAbout.SetActive(false);
            character.SetActive(true);
            boolAbout = false;
        }
    }

    public void Exit()
    {
        _audiosource.PlayOneShot(button);
        Application.Quit();
    }

    void Start()
    {
        appversion.text = "v" + Application.version;
    }

    // Update is called once per frame
    void Update()
    {

    }



}
