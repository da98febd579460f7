/*
 * Toggles pause by switching Time.timeScale between 1 and 0 and showing or hiding the menu, with a
 * click sound on each call. close toggles in the same way, then deals 100 damage to the P_Status
 * it finds in the scene.
 */
using System.Collections;using System.Collections.Generic;using UnityEngine;using UnityEngine.SceneManagement;public class pause_manager : MonoBehaviour
{
    public P_Status p;
    public Animator transition;
    public GameObject menu_gameobject;
    public AudioSource source;
    public AudioSource source_2;
    public AudioClip[] clips;
    public int mute_value;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
    }
    public void pause()
    {
       source_2.PlayOneShot(clips[0]);
        // Any timeScale other than exactly 1 counts as paused, so a call sets it back to 1.
        if(Time.timeScale == 1)
        {
            menu_gameobject.SetActive(true);
            Time.timeScale = 0;
        } else{
             menu_gameobject.SetActive(false);
            Time.timeScale = 1;}
    }
    public void close()
    {
  source_2.PlayOneShot(clips[0]);
      if(Time.timeScale == 1)
        {
            menu_gameobject.SetActive(true);
            Time.timeScale = 0;
        } else{
             menu_gameobject.SetActive(false);
            Time.timeScale = 1;}
            // The P_Status found here replaces whatever was assigned to p in the inspector.
            p = FindObjectOfType<P_Status>();
            p.feel_hit(100);
    }
    
}
