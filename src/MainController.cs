/*
 * Drives an AR scene: each button press reads the target code in TargetNamesent, stops the
 * background music, cross-fades that target's character to its matching Animator state, and
 * restarts timed coroutines that show and hide planes, the prison and falling money. PlaySound
 * plays the narration clip for the same code, Flashlight toggles the device torch together with a
 * scene spotlight, and Back returns to scene 0. Button clicks and one-shot effects share one
 * AudioSource while music has its own, so stopping the music leaves other sounds playing. Every
 * coroutine delay counts from the press that started it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Vuforia;
using UnityEngine.Playables;

public class MainController : MonoBehaviour
{
    /// <summary>
    /// Created in Start; carries button clicks, effect one-shots and the narration clip from
    /// PlaySound.
    /// </summary>
    private AudioSource _audiosource;

    public AudioSource _audiosourcemusic;

    public string AnimName;
    /// <summary>
    /// Target code compared with "001" to "005" by PlayAnimation and PlaySound; any other value
    /// matches no branch.
    /// </summary>
    public string TargetNamesent;

    /// <summary>
    /// Holds the Animator of the character most recently started by PlayAnimation.
    /// </summary>
    private Animator anim;

    public AudioClip button, music, clip1, clip2, clip3, clip4, clip5, moneysound, jailclosing;


    public GameObject Character1, Character2, Character3, Character4, Character4b, Character5;
    public GameObject Plane1, Plane2, Plane3, Plane4, Plane5, Plane6, Plane7, Plane8, Plane22, Plane23, Plane24, Plane9, Plane10, Plane11, Plane12, Plane13, Plane14, Plane15, Plane16, Plane17, Plane18, Plane19, Plane20, Plane21;
    public GameObject moneystack, moneyspawnlocation1, moneyspawnlocation2;

    public GameObject prison;
    public GameObject spotLight;

    public PlayableDirector prisontimeline;

    /// <summary>
    /// Tracks whether the torch and spotlight are on; Flashlight flips it and Start clears it.
    /// </summary>
    bool flashbool;

    void Start()
    {
        // Two separate sources are added so PlayAnimation can stop the music without cutting off
        // button clicks or effects.
        _audiosource = gameObject.AddComponent<AudioSource>();
        _audiosourcemusic = gameObject.AddComponent<AudioSource>();

        // Character4b is shown at first and Character4 hidden; target "004" swaps them before
        // animating.
        Character4.SetActive(false);
        Character4b.SetActive(true);

        spotLight.SetActive(false);

        prison.SetActive(false);

        flashbool = false;

        _audiosourcemusic.clip = music;
        _audiosourcemusic.Play();

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void Back()
    {
        SceneManager.LoadScene(0);
        _audiosource.PlayOneShot(button);
        _audiosource.PlayOneShot(button);
        // Turns the device torch off when leaving, since Flashlight may have left it on.
        CameraDevice.Instance.SetFlashTorchMode(false);
    }

    /// <summary>
    /// Starts the sequence for the current target: a click sound, then one branch per code. Each
    /// branch stops the music, cross-fades the matching character to state "metarig|00N" over 0.1
    /// s, and restarts that target's coroutines by name.
    /// </summary>
    public void PlayAnimation()
    {
        _audiosource.PlayOneShot(button);

        if(TargetNamesent == "001")
        {
            _audiosourcemusic.Stop();
            anim = Character1.GetComponent<Animator>();
            anim.CrossFadeInFixedTime("metarig|001", 0.1f);

            // Stopping by name before starting means a second press restarts the timers from zero
            // instead of running a second, overlapping copy that would toggle the planes at
            // shifted times.
            StopCoroutine("Image1");
            StopCoroutine("Image2");

            StartCoroutine("Image1");
            StartCoroutine("Image2");

        }
        else if(TargetNamesent == "002")
        {
            _audiosourcemusic.Stop();
            anim = Character2.GetComponent<Animator>();
            anim.CrossFadeInFixedTime("metarig|002", 0.1f);

            StopCoroutine("Image3");
            StopCoroutine("Image22");
            StopCoroutine("Image23");
            StopCoroutine("Image24");

            StartCoroutine("Image3");
            StartCoroutine("Image22");
            StartCoroutine("Image23");
            StartCoroutine("Image24");

        }
        else if (TargetNamesent == "003")
        {
            _audiosourcemusic.Stop();
            anim = Character3.GetComponent<Animator>();
            anim.CrossFadeInFixedTime("metarig|003", 0.1f);

            StopCoroutine("Image9");
            StopCoroutine("Image10");
            StopCoroutine("Image11");
            StopCoroutine("Image12");
            StopCoroutine("Image13");
            StopCoroutine("Image14");

            StartCoroutine("Image9");
            StartCoroutine("Image10");
            StartCoroutine("Image11");
            StartCoroutine("Image12");
            StartCoroutine("Image13");
            StartCoroutine("Image14");
        }
        else if (TargetNamesent == "004")
        {
            _audiosourcemusic.Stop();
            // Reverses the setup from Start so Character4 is visible before its Animator is
            // cross-faded.
            Character4b.SetActive(false);
            Character4.SetActive(true);
            anim = Character4.GetComponent<Animator>();
            anim.CrossFadeInFixedTime("metarig|004", 0.1f);

            // The prison and money coroutines are restarted together, so their delays of 90 s and
            // 96.5 s stay measured from the same press.
            StopCoroutine("MoneySpawn");
            StopCoroutine("PrisonAnimation");

            StartCoroutine("MoneySpawn");
            StartCoroutine("PrisonAnimation");

            StopCoroutine("Image15");
            StopCoroutine("Image16");

            StartCoroutine("Image15");
            StartCoroutine("Image16");

        }
        else if (TargetNamesent == "005")
        {
            _audiosourcemusic.Stop();
            anim = Character5.GetComponent<Animator>();
            anim.CrossFadeInFixedTime("metarig|005", 0.1f);

            StopCoroutine("Image17");
            StopCoroutine("Image18");
            StopCoroutine("Image19");
            StopCoroutine("Image20");
            StopCoroutine("Image21");

            StartCoroutine("Image17");
            StartCoroutine("Image18");
            StartCoroutine("Image19");
            StartCoroutine("Image20");
            StartCoroutine("Image21");
        }
    }

    /// <summary>
    /// Each ImageN coroutine hides its plane, waits a fixed delay after the press, shows the plane
    /// for a fixed span, then hides it; for example, Image1 shows Plane1 from 9.4 s to 12.4 s.
    /// </summary>
    IEnumerator Image1()
    {
        // Hiding first resets a plane that was left visible when a replay stopped this coroutine
        // midway.
        Plane1.SetActive(false);
        yield return new WaitForSeconds(9.4f);
        Plane1.SetActive(true);
        yield return new WaitForSeconds(3);
        Plane1.SetActive(false);
    }

    IEnumerator Image2()
    {
        Plane2.SetActive(false);
        yield return new WaitForSeconds(27.4f);
        Plane2.SetActive(true);
        yield return new WaitForSeconds(3);
        Plane2.SetActive(false);
    }

    IEnumerator Image3()
    {
        Plane3.SetActive(false);
        yield return new WaitForSeconds(4.4f);
        Plane3.SetActive(true);
        yield return new WaitForSeconds(5);
        Plane3.SetActive(false);
    }

    IEnumerator Image9()
    {
        Plane9.SetActive(false);
        yield return new WaitForSeconds(17.6f);
        Plane9.SetActive(true);
        yield return new WaitForSeconds(5);
        Plane9.SetActive(false);
    }

    IEnumerator Image10()
    {
        Plane10.SetActive(false);
        yield return new WaitForSeconds(30.3f);
        Plane10.SetActive(true);
        yield return new WaitForSeconds(4.5f);
        Plane10.SetActive(false);
    }

    IEnumerator Image11()
    {
        Plane11.SetActive(false);
        yield return new WaitForSeconds(35.6f);
        Plane11.SetActive(true);
        yield return new WaitForSeconds(6.1f);
        Plane11.SetActive(false);
    }

    IEnumerator Image12()
    {
        Plane12.SetActive(false);
        yield return new WaitForSeconds(42.3f);
        Plane12.SetActive(true);
        yield return new WaitForSeconds(4.2f);
        Plane12.SetActive(false);
    }

    IEnumerator Image13()
    {
        Plane13.SetActive(false);
        yield return new WaitForSeconds(47.2f);
        Plane13.SetActive(true);
        yield return new WaitForSeconds(3);
        Plane13.SetActive(false);
    }

    IEnumerator Image14()
    {
        Plane14.SetActive(false);
        yield return new WaitForSeconds(23.3f);
        Plane14.SetActive(true);
        yield return new WaitForSeconds(6);
        Plane14.SetActive(false);
    }

    /// <summary>
    /// Plane15 appears almost at once, from 0.1 s to 3.1 s after the press.
    /// </summary>
    IEnumerator Image15()
    {
        Plane15.SetActive(false);
        yield return new WaitForSeconds(0.1f);
        Plane15.SetActive(true);
        yield return new WaitForSeconds(3);
        Plane15.SetActive(false);
    }
    IEnumerator Image16()
    {
        Plane16.SetActive(false);
        yield return new WaitForSeconds(3.5f);
        Plane16.SetActive(true);
        yield return new WaitForSeconds(5.2f);
        Plane16.SetActive(false);
    }

    IEnumerator Image17()
    {
        Plane17.SetActive(false);
        yield return new WaitForSeconds(15f);
        Plane17.SetActive(true);
        yield return new WaitForSeconds(5);
        Plane17.SetActive(false);
    }

    IEnumerator Image18()
    {
        Plane18.SetActive(false);
        yield return new WaitForSeconds(28.2f);
        Plane18.SetActive(true);
        yield return new WaitForSeconds(2.5f);
        Plane18.SetActive(false);
    }

    IEnumerator Image19()
    {
        Plane19.SetActive(false);
        yield return new WaitForSeconds(37.8f);
        Plane19.SetActive(true);
        yield return new WaitForSeconds(2);
        Plane19.SetActive(false);
    }

    IEnumerator Image20()
    {
        Plane20.SetActive(false);
        yield return new WaitForSeconds(44.8f);
        Plane20.SetActive(true);
        yield return new WaitForSeconds(2.3f);
        Plane20.SetActive(false);
    }   

    IEnumerator Image21()
    {
        Plane21.SetActive(false);
        yield return new WaitForSeconds(66.3f);
        Plane21.SetActive(true);
        yield return new WaitForSeconds(2);
        Plane21.SetActive(false);
    }

    /// <summary>
    /// Image22 to Image24 are started for target "002"; Plane22 shows from 56 s to 66 s, the moment
    /// Image23 shows Plane23.
    /// </summary>
    IEnumerator Image22()
    {
        Plane22.SetActive(false);
        yield return new WaitForSeconds(56);
        Plane22.SetActive(true);
        yield return new WaitForSeconds(10);
        Plane22.SetActive(false);
    }

    IEnumerator Image23()
    {
        Plane23.SetActive(false);
        yield return new WaitForSeconds(66);
        Plane23.SetActive(true);
        yield return new WaitForSeconds(10);
        Plane23.SetActive(false);
    }

    IEnumerator Image24()
    {
        Plane24.SetActive(false);
        yield return new WaitForSeconds(88);
        Plane24.SetActive(true);
        yield return new WaitForSeconds(10);
        Plane24.SetActive(false);
    }

    /// <summary>
    /// Hides the prison, then at 90 s shows it, plays its timeline and the jail sound at half
    /// volume, and hides it again at 95 s.
    /// </summary>
    IEnumerator PrisonAnimation()
    {
        prison.SetActive(false);

        yield return new WaitForSeconds(90);
        prison.SetActive(true);
        prisontimeline.Play();
        _audiosource.PlayOneShot(jailclosing, 0.5f);
        yield return new WaitForSeconds(5f);
        prison.SetActive(false);

    }

    /// <summary>
    /// Starts its work 96.5 s after the press, 1.5 s after PrisonAnimation hides the prison.
    /// </summary>
    IEnumerator MoneySpawn()
    {
        yield return new WaitForSeconds(96.5f);
        _audiosource.PlayOneShot(moneysound, 0.5f);
        // Clearing isKinematic on the template means every copy made from it starts with its
        // Rigidbody moved by physics.
        moneystack.GetComponent<Rigidbody>().isKinematic = false;
        // 25 passes spaced 0.1 s apart create 50 stacks, two per pass, over about 2.5 s; each
        // stack is destroyed 10 s after it is made.
        for (int i = 0; i < 25; i++)
        {
            GameObject moneyspawned1 = Instantiate(moneystack, moneyspawnlocation1.transform);
            GameObject moneyspawned2 = Instantiate(moneystack, moneyspawnlocation2.transform);
            Destroy(moneyspawned1, 10);
            Destroy(moneyspawned2, 10);
            yield return new WaitForSeconds(0.1f);
        }

    }

    /// <summary>
    /// Sets the narration clip for the current target and plays it from the start; for an unmatched
    /// code, the clip from the previous call, if any, is played again.
    /// </summary>
    public void PlaySound()
    {
        if (TargetNamesent == "001")
        {
            _audiosource.clip = clip1;
        }

        else if (TargetNamesent == "002")
        {
            _audiosource.clip = clip2;
        }

        else if (TargetNamesent == "003")
        {
            _audiosource.clip = clip3;
        }

        else if (TargetNamesent == "004")
        {
            _audiosource.clip = clip4;
        }

        else if (TargetNamesent == "005")
        {
            _audiosource.clip = clip5;
        }

        _audiosource.Play();
    }

    /// <summary>
    /// Toggles the device torch and the scene spotlight together, using flashbool so both stay in
    /// step.
    /// </summary>
    public void Flashlight()
    {
        if (!flashbool)
        {
            CameraDevice.Instance.SetFlashTorchMode(true);
            spotLight.SetActive(true);
            flashbool = true;
        }
        else
        {
            CameraDevice.Instance.SetFlashTorchMode(false);
            spotLight.SetActive(false);
            flashbool = false;
        }
    }
}
