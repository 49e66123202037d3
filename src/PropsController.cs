using UnityEngine;
using UnityEngine.Playables;

/// <summary>
/// Holds the prison props for calls from outside this class.
/// </summary>
public class PropsController : MonoBehaviour
{
    public GameObject prison;

    public PlayableDirector prisontimeline;



    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void ActivatePrison() 
    {
        Debug.Log("success");
    }

    /// <summary>
    /// Public and parameterless, so callable from a UnityEvent set up in the Inspector.
    /// </summary>
    public void DectivatePrison()
    {
        prison.SetActive(false);
    }


}
