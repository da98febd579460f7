using UnityEngine;

public class p_90 : MonoBehaviour
{
    /// <summary>
    /// These are defaults; the Inspector can override them per instance.
    /// </summary>
    public int damage = 40;
    public float rate = 0.01f;
    public float max_ammo = 24;
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
