// A plain stand-in for Unity's Input System, which these machines lack: keys typed by the start.
// An action's value is 1 while its positive key is held, less 1 while its negative one is.
using System;
using System.Collections.Generic;

namespace UnityEngine.InputSystem;

public class InputAction(string positive, string negative = null)
{
    private static readonly List<InputAction> Enabled = new();
    private static readonly HashSet<string> Held = new();
    private float _value;

    public event Action<CallbackContext> performed, canceled;

    public void Enable() => Enabled.Add(this);
    public void Disable() => Enabled.Remove(this);

    public static void Key(string key, bool down)
    {
        if (down) Held.Add(key); else Held.Remove(key);
        foreach (var action in Enabled.ToArray()) action.Read();
    }

    private void Read()
    {
        var value = (Held.Contains(positive) ? 1f : 0) - (Held.Contains(negative) ? 1f : 0);
        if (value == _value) return;
        _value = value;
        (value != 0 ? performed : canceled)?.Invoke(new CallbackContext(value));
    }

    internal static void Reset()
    {
        Enabled.Clear();
        Held.Clear();
    }

    public readonly record struct CallbackContext(float Value)
    {
        public bool canceled => Value == 0;
        public T ReadValue<T>() => (T)(object)Value;
    }
}
