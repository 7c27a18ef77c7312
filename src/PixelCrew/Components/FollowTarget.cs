/*
 * Eases this object toward the target's x and y after the frame's updates, keeping its own z.
 */
using UnityEngine;

namespace PixelCrew.Components
{
    public class FollowTarget : MonoBehaviour
    {
        [SerializeField] private Transform _target;
        [SerializeField] private float _damping;

        private void LateUpdate()
        {
            var newPosition = new Vector3(_target.position.x, _target.position.y, transform.position.z);
            // Each frame closes deltaTime times damping of the gap, so damping 5 at 0.02 s moves
            // it 10% of the way.
            transform.position = Vector3.Lerp(transform.position, newPosition, Time.deltaTime * _damping);
        }
     }
}
