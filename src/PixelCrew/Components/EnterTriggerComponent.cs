/*
 * Invokes the configured UnityEvent whenever a collider whose GameObject carries the set tag
 * enters this object's 2D trigger.
 */
using UnityEngine;
using UnityEngine.Events;

namespace PixelCrew.Components
{
    public class EnterTriggerComponent: MonoBehaviour
    {
        [SerializeField] private string _tag;
        [SerializeField] private UnityEvent _action;

        private void OnTriggerEnter2D(Collider2D other)
        {
            if(other.gameObject.CompareTag(_tag))
            {
                _action?.Invoke();
            }
        }
    }
}
