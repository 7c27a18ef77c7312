using UnityEngine;

/// <summary>
/// Global-namespace class with empty Start and Update; distinct from
/// PixelCrew.Components.EnterTriggerComponent.
/// </summary>
public class EnterTriggerComponent: MonoBehaviour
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
