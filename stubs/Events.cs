// A plain stand-in for Unity's events, which these machines lack.
using System;

namespace UnityEngine.Events;

public class UnityEvent
{
    private Action _calls;
    public void AddListener(Action call) => _calls += call;
    public void Invoke() => _calls?.Invoke();
}
