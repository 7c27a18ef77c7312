/*
 * Creates the generated input actions, subscribes handlers to their events and passes each value
 * or request on to the assigned Hero1.
 */
using UnityEngine;
using UnityEngine.InputSystem;

public class HeroInputReader: MonoBehaviour
{
    HeroInputActions _InputActions;
    [SerializeField] private Hero1 _hero;
    private void Awake()
    {
        _InputActions = new HeroInputActions();

        _InputActions.Hero.HorizontalMovement.performed += OnHorizontalMovement;
        // On cancel, ReadValue returns the default 0, so releasing the key stops the motion.
        _InputActions.Hero.HorizontalMovement.canceled += OnHorizontalMovement;
        _InputActions.Hero.VerticalMovement.performed += OnVerticalMovement;
        _InputActions.Hero.VerticalMovement.canceled += OnVerticalMovement;
        _InputActions.Hero.SaySomething.performed += OnSaySomething;
        _InputActions.Hero.SaySomething.canceled += OnSaySomething;
        // Exit listens only to performed, so it fires once per press.
        _InputActions.Hero.Exit.performed += OnExit;
    }
    /// <summary>
    /// Actions receive input only while enabled, so a disabled or destroyed reader gets none.
    /// </summary>
    private void OnEnable()
    {
        _InputActions.Enable();
    }
    private void OnDisable()
    {
        _InputActions.Disable();
    }
    public void OnHorizontalMovement(InputAction.CallbackContext context)
    {
        var direction = context.ReadValue<float>();
        _hero.SetDirectionH(direction);
    }
    public void OnVerticalMovement(InputAction.CallbackContext context)
    {
        var direction = context.ReadValue<float>();
        _hero.SetDirectionV(direction);
    }
    public void OnSaySomething(InputAction.CallbackContext context)
    {
        // Only the cancel event reaches the hero, so the message is logged on release and not on
        // press.
        if (context.canceled)
        {
            _hero.SaySomething();
        }
    }
    public void OnExit(InputAction.CallbackContext context)
    {
        _hero.Exit();
    }
}
