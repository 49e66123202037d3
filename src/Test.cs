using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Test : MonoBehaviour
{
    public GameObject doi;
    public GameObject lokasidoi;
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(doijatung());
    }

    // Update is called once per frame
    void Update()
    {
        
    }


        /// <summary>
        /// After a 3-second delay, spawns 10 copies of doi under lokasidoi, 0.2 seconds apart, each
        /// removed 10 seconds after it appears.
        /// </summary>
        IEnumerator doijatung(){
            yield return new WaitForSeconds(3f);
            for (int i=0; i < 10; i++){
        
            GameObject doiciri = Instantiate(doi,lokasidoi.transform);
            // Each copy is destroyed 10 seconds after creation, so at most 10 copies exist at once
            // and the last goes at about 14.8 seconds.
            Destroy(doiciri, 10);
           
            yield return new WaitForSeconds(0.2f);
            }
        }
}
