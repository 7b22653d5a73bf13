using UnityEngine;


/// <summary>
/// Attaches no behaviour; both Unity message methods are empty.
/// </summary>
public class EmptyBehaviour : MonoBehaviour
{
    void Start()
    {


    }

    // Update is called once per frame
    void Update()
    {
        
    }
    
}
