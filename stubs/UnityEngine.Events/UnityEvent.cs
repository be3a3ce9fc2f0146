// Stand-in for UnityEngine.Events.UnityEvent and UnityEvent<T0>: runtime listeners added from code,
// called in the order they were added.
namespace UnityEngine.Events
{
    public class UnityEvent : UnityEventBase
    {
        public void AddListener(UnityAction call)
        {
            AddCall(call);
        }

        public void Invoke()
        {
            foreach (UnityAction call in PrepareInvoke())
            {
                call();
            }
        }
    }

    public class UnityEvent<T0> : UnityEventBase
    {
        public void AddListener(UnityAction<T0> call)
        {
            AddCall(call);
        }

        public void Invoke(T0 arg0)
        {
            foreach (UnityAction<T0> call in PrepareInvoke())
            {
                call(arg0);
            }
        }
    }
}
