/*
 * End-of-run screen. Start credits 3 money per enemy killed to the saved money and shows money
 * earned, kills and rounds from PlayerPrefs. A loop repeats a shot effect with a small recoil
 * kick. After 8 seconds the black image slides to the centre, and scene "0" loads 2 seconds later.
 */
using System.Collections;using System.Collections.Generic;using UnityEngine;using UnityEngine.UI;using UnityEngine.SceneManagement;public class scene_4_manager : MonoBehaviour
{
    public AudioSource source;
    public AudioClip clip;
    public Text[] scores;
    public GameObject black_img,muzzle_flash,arms;
    int frame;
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(shoot_loop());
        StartCoroutine(back_to_menu());
        // For example, 7 kills earn 21 money, which is added to the saved total each time Start
        // runs.
        int earned = PlayerPrefs.GetInt("enemies_killed") *3;
        PlayerPrefs.SetInt("money", PlayerPrefs.GetInt("money")+earned);
        scores[0].text = "MONEY EARNED: "+earned;
        scores[1].text ="ENEMIES KILLED: "+ PlayerPrefs.GetInt("enemies_killed");
        scores[2].text = "ROUNDS SURVIVED: "+PlayerPrefs.GetInt("rounds_survived");
          
    }

    // Update is called once per frame
    void Update()
    {
        // frame 0 eases the image toward y 480. back_to_menu sets frame to 2, which eases it to
        // the origin.
        if(frame == 0)
        {
            black_img.transform.localPosition = Vector3.Lerp(black_img.transform.localPosition,new Vector3(0,480,0),10*Time.deltaTime);
        } else
        {
 black_img.transform.localPosition = Vector3.Lerp(black_img.transform.localPosition,new Vector3(0,0,0),10*Time.deltaTime);
        }
        // This eases the arms back from the 3-degree kick set in shoot_loop.
        arms.transform.localRotation = Quaternion.Lerp(arms.transform.localRotation,Quaternion.Euler(0,0,0),10*Time.deltaTime);
    }
    IEnumerator shoot_loop()
    {   yield return new WaitForSeconds(1);
        source.PlayOneShot(clip);
        muzzle_flash.SetActive(true);
        
        arms.transform.localRotation = Quaternion.Euler(0,0,3);
        yield return new WaitForSeconds(0.02f);
        muzzle_flash.SetActive(false);

        // The integer range gives 3 to 6 seconds, so each cycle takes about 4.02 to 7.02 seconds
        // before it restarts itself.
        yield return new WaitForSeconds(Random.Range(3,7));
        StartCoroutine(shoot_loop());
    }
        IEnumerator back_to_menu()
        {
            yield return new WaitForSeconds(8);
            frame = 2;
            yield return new WaitForSeconds(2);
            SceneManager.LoadScene("0");
        }
}
