/*
 * Sets two public flags from trigger callbacks by asking this object's Collider2D whether it
 * touches each layer mask. Hero1 reads the first flag as grounded.
 */
using UnityEngine;

public class LayerCheck: MonoBehaviour
{
    [SerializeField] private LayerMask _groundLayer1;
    [SerializeField] private LayerMask _groundLayer2;
    private Collider2D _collider;

    public bool IsTocherLayer1;
    public bool IsTocherLayer2;

    public void Awake()
    {
        _collider = GetComponent<Collider2D>();
    }
    private void OnTriggerStay2D(Collider2D collision)
    {
         IsTocherLayer1 = _collider.IsTouchingLayers(_groundLayer1);
         IsTocherLayer2 = _collider.IsTouchingLayers(_groundLayer2);

    }
    /// <summary>
    /// Exit checks contact again instead of clearing the flags, so they stay true while another
    /// collider still touches the layer.
    /// </summary>
    private void OnTriggerExit2D(Collider2D collision)
    {
         IsTocherLayer1 = _collider.IsTouchingLayers(_groundLayer1);
         IsTocherLayer2 = _collider.IsTouchingLayers(_groundLayer2);
    }
}
