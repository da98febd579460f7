using System.Collections;using System.Collections.Generic;using UnityEngine;public class scene_1_sounds_manager : MonoBehaviour
{
    public AudioSource source;
    public AudioClip[] clips;
    // Start is called before the first frame update
    void Start()
    {
        
    // Plays one random clip 10 to 29 s after start; nothing schedules it again.
    Invoke("play",Random.Range(10,30));
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void play_sound(int value)
    {
// value must be a valid index into clips.
source.PlayOneShot(clips[value]);
    }
    public void play()
    {
        source.PlayOneShot(clips[Random.Range(0,clips.Length)]);
    }
}
