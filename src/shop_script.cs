using System.Collections;using System.Collections.Generic;using UnityEngine;using UnityEngine.UI;using UnityEngine.SceneManagement;public class shop_script : MonoBehaviour
{
    public AudioSource shop_source;
    public int primary_id;
    public GameObject[] primary_weapons;
    public string[] primary_names;
    public string[] primary_damages;
    public string[] primary_temperature;
    public string[] primary_rates;
    public int[] prices;
    public Text weapon_name, damage, temperature, rate, buy_Text, bitcoin_quantity;
    public string weapon_key;
    public int[] inv_primary_id;
    public AudioClip clip,clip2,clip3,clip4;
    public GameObject black_screen;
    int frame;
    // Start is called before the first frame update
    void Start()
    {
        // Music resumes from the saved menu song position.
        shop_source.time = PlayerPrefs.GetFloat("menu_song_time");
            // This runs before Update first sets weapon_key; buy_button always uses the key built on
            // the last Update.
            press_button_sides();
        // Weapon 0 is always at least owned.
        if(PlayerPrefs.GetString("primary_weapon_0") == "")
     {
        PlayerPrefs.SetString("primary_weapon_0","1");
     }
     // A missing key reads as 0, so the first run equips weapon 0 and sets active_id to 1.
     // active_id holds inv_primary_id values, not shop indices.
     if(PlayerPrefs.GetInt("active_id") == 0)
     {
        PlayerPrefs.SetInt("active_id",1);
        PlayerPrefs.SetString("primary_weapon_0","2");
     }
    }

    // Update is called once per frame
    void Update()
    {
        if(frame == 0)
        {
black_screen.transform.localPosition = Vector3.Lerp(black_screen.transform.localPosition,new Vector3(0,480,0),10*Time.deltaTime);
        } else{
black_screen.transform.localPosition = Vector3.Lerp(black_screen.transform.localPosition,new Vector3(0,0,0),10*Time.deltaTime);
        }
            // The arrow buttons already keep primary_id within 0..8.
            primary_id = Mathf.Clamp(primary_id,0,10);
        weapon_key = "primary_weapon_"+primary_id;
      
     // Stored states are "" not owned, "1" owned and "2" equipped. Any other value leaves the text
     // unchanged.
     if (PlayerPrefs.GetString(weapon_key) == "")
        {
            buy_Text.text = "BUY - $"+prices[primary_id];
        } else if(PlayerPrefs.GetString(weapon_key) == "1")
        {
            buy_Text.text = "   Equip";
        } else if(PlayerPrefs.GetString(weapon_key) == "2")
        {
            buy_Text.text = " Equipped";
        }

        bitcoin_quantity.text = PlayerPrefs.GetInt("money").ToString();
    }
    public void right_B() //button pressed to the right
    {
        if(primary_id < 8)//limit to choose weapons (8)
        {
        primary_id++;//soma 1 para eu ir para a prox arma
        press_button_sides();
        }}
         public void left_B()//button presssed to the left
    {
 if(primary_id != 0)//limit to choose weapons
 {
            primary_id--;
            press_button_sides();
    }}
    public void press_button_sides()//put the information on the screen
    {
            shop_source.PlayOneShot(clip2);
        weapon_name.text = primary_names[primary_id].ToString();
        damage.text = "Damage: "+primary_damages[primary_id].ToString();
        temperature.text = "Temp: "+primary_temperature[primary_id].ToString();
        rate.text = "Rate: "+primary_rates[primary_id].ToString();
            // The selected slot must hold an object; other slots may be null.
            for(int i = 0; i < primary_weapons.Length; i++) //pass through the array of guns (the guns prefabs) 
            { 
                if(i == primary_id)//if the number is the same of the actual gun i will set active
                {  
                primary_weapons[primary_id].SetActive(true); 
                }
                else 
                if(primary_weapons[i] != null)//if the number isnt the same of the actual gun i will set inactive
                {primary_weapons[i].SetActive(false);}
            }
    }
    /// <summary>
    /// Each press handles exactly one case: buy, report too little money, or equip. An already
    /// equipped weapon does nothing.
    /// </summary>
    public void buy_button()
    {   if(PlayerPrefs.GetString(weapon_key) == "" && PlayerPrefs.GetInt("money") >= prices[primary_id])
        {
            PlayerPrefs.SetString(weapon_key,"1");
           PlayerPrefs.SetInt("money",PlayerPrefs.GetInt("money")-prices[primary_id]);
           shop_source.PlayOneShot(clip3);
        } else if(PlayerPrefs.GetString(weapon_key) == "" && PlayerPrefs.GetInt("money") < prices[primary_id])
        {
            shop_source.PlayOneShot(clip);
            Debug.Log("you have not money enought");
        }
         else if(PlayerPrefs.GetString(weapon_key) == "1")
         {
           PlayerPrefs.SetString(weapon_key,"2");
           shop_source.PlayOneShot(clip4);
          //passar atreves da lista de pistols armas ou whatever and set in 1
            for(int i = 0; i<primary_weapons.Length; i++)
            {
                string key = "primary_weapon_"+i;//passa atreves da lista
                if(i != primary_id)
                {
                    if(PlayerPrefs.GetString(key) == "2")
                    {
                        PlayerPrefs.SetString(key,"1");
                    }
                }
            }
            PlayerPrefs.SetInt("active_id",inv_primary_id[primary_id]);
            Debug.Log(PlayerPrefs.GetInt("active_id"));
         } 
    }
    public void back_to_menu()
    {
        shop_source.PlayOneShot(clip2);
        frame = 1;
        // Invoke uses the method name as a string, so renaming load_menu breaks the return. The 1 s
        // delay lets the black screen slide in.
        Invoke("load_menu",1);
    }
    void load_menu()
    {
                SceneManager.LoadScene("0");
    }

   
}
