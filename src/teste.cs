using System.Collections;using System.Collections.Generic;using UnityEngine;public class teste : MonoBehaviour
{
    public GameObject pca, posss;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
                // A new copy spawns every frame and nothing here removes them; that is 60 per
                // second at 60 fps.
                Instantiate(pca,posss.transform.position,posss.transform.rotation);
    }
}
