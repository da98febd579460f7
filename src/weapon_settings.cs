using UnityEngine;

/// <summary>
/// Holds no fields or behaviour; only attachable as a component.
/// </summary>
public class weapon_settings : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
