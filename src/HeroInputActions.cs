/*
 * Groups the hero's four input actions, each bound to keys by name, and turns them on or off
 * together; an action raises its events only while it is enabled.
 */
using UnityEngine.InputSystem;

// The plain form of what the engine generates from the project's input actions asset.
public class HeroInputActions
{
    public readonly HeroActions Hero = new();

    /// <summary>
    /// A fresh array is built on each use, but it always holds the same four action objects from
    /// Hero.
    /// </summary>
    private InputAction[] Actions => new[] { Hero.HorizontalMovement, Hero.VerticalMovement, Hero.SaySomething, Hero.Exit };

    public void Enable()
    {
        foreach (var action in Actions) action.Enable();
    }

    public void Disable()
    {
        foreach (var action in Actions) action.Disable();
    }

    public class HeroActions
    {
        public readonly InputAction HorizontalMovement = new("d", "a");
        public readonly InputAction VerticalMovement = new("w", "s");
        public readonly InputAction SaySomething = new("h");
        public readonly InputAction Exit = new("escape");
    }
}
