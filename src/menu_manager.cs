/*
 * Runs the main menu: on start it plays the opening transition and shows the best kills, best
 * rounds and play count stored in PlayerPrefs. The shop and game buttons do nothing while the ad
 * object reports loading. Otherwise they play a click, start the closing transition and load a
 * scene after a delay.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class menu_manager : MonoBehaviour
{
    public string[] youtubers_link;
    public GameObject[] youtubers;
    public admob ad;

    public Animator transition;
    public AudioSource source;
    public Text texto;
    public AudioClip clip;
    // Start is called before the first frame update
    void Start()
    {
        transition.SetInteger("value", 1);

        texto.text = "MAX KILLS: " + PlayerPrefs.GetInt("max_kills").ToString()
            + " | MAX ROUNDS: " + PlayerPrefs.GetInt("max_rounds").ToString()
            + " | TIMES PLAYED: " + PlayerPrefs.GetInt("times_played").ToString();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void shop()
    {
        if (ad.isloadingads)
        {
            return;
        }
        transition.SetInteger("value", 2);
        source.PlayOneShot(clip);
        StartCoroutine(load_scene("2",1f));
    }
    
    public void game()
    {
       
        if (ad.isloadingads)
        {
            return;
        }
        transition.SetInteger("value", 2);
        source.PlayOneShot(clip);
        // Scene "1" waits 3 seconds, against 1 second for the shop's scene "2".
        StartCoroutine(load_scene("1",3f));
    }
    public IEnumerator load_scene(string value,float time)
    {
        yield return new WaitForSeconds(time);
        // Read after the wait, so the saved music position includes the delay before the scene
        // changes.
        PlayerPrefs.SetFloat("menu_song_time", source.time);
        SceneManager.LoadScene(value);
    }
    public void entry()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.pixelwar");
    }
}
