/*
 * Moves the hero from direction values set from outside, such as by HeroInputReader, in two ways:
 * Update shifts the transform each frame and FixedUpdate sets the Rigidbody2D velocity each
 * physics step. Jumps depend on the grounded flag read from the LayerCheck. Awake must cache the
 * Rigidbody2D before the first FixedUpdate uses it.
 */
using UnityEngine;

public class Hero1: MonoBehaviour
{
    private Rigidbody2D _rigidbody;
    /// <summary>
    /// Each direction stays as last set until its setter is called again.
    /// </summary>
    private float _directionH;
    private float _directionV;
    [SerializeField] private float _speed;
    [SerializeField] private float _jumpSpeed;
    [SerializeField] private LayerCheck _groundChek;

    public void Awake()
    {
        _rigidbody = GetComponent<Rigidbody2D>();
    }

    public void SetDirectionH(float direction)
    {
        _directionH = direction;
    }

    public void SetDirectionV(float direction)
    {
        _directionV = direction;
    }

    public void SaySomething()
    {
        Debug.Log("Hello world!");
    }

    public void Exit()
    {
        Application.Quit();
    }

    /// <summary>
    /// Moves the transform directly each frame, on top of the Rigidbody2D velocity set in
    /// FixedUpdate; it lifts the hero only while grounded.
    /// </summary>
    private void Update()
    {
        if (_directionH != 0)
        {
            var delta = _directionH * _speed * Time.deltaTime;
            var newpositionH = transform.position.x + delta;
            transform.position = new Vector3(newpositionH, transform.position.y, transform.position.z);
        }
        // Downward input always moves the hero, while upward input needs ground; with _directionV
        // 1, _jumpSpeed 10 and a 0.02 s frame, the hero rises 0.2 units.
        if (_directionV < 0 || (_directionV > 0 && IsGrounded()))
        {
            var delta = _directionV * _jumpSpeed * Time.deltaTime;
            var newpositionV = transform.position.y + delta;
            transform.position = new Vector3(transform.position.x, newpositionV, transform.position.z);
        }
    }
    private void FixedUpdate()
    {
        // Horizontal velocity is replaced every step, and vertical velocity is kept.
        _rigidbody.velocity = new Vector2(_directionH * _speed, _rigidbody.velocity.y);
        // The jump speed is set, not added, so steps that still report contact don't stack it.
        if (_directionV > 0)
        {
            if (IsGrounded())
            {
                _rigidbody.velocity = new Vector2(_rigidbody.velocity.x, _jumpSpeed);
            }
        }
        else if (_rigidbody.velocity.y > 0)
        {
             // With no upward input while rising, vertical speed halves each step, 8 to 4 to 2,
             // which cuts the jump short.
             _rigidbody.velocity = new Vector2(_rigidbody.velocity.x, _rigidbody.velocity.y * 0.5f);
        }
    }
    private bool IsGrounded()
    {
        return _groundChek.IsTocherLayer1;
    }
    private bool IsOutOfLayer()
    {
        return _groundChek.IsTocherLayer2;
    }

}
