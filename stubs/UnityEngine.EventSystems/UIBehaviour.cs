// Stand-in for UnityEngine.EventSystems.UIBehaviour: the base of every UI component.
namespace UnityEngine.EventSystems
{
    public abstract class UIBehaviour : MonoBehaviour
    {
        protected virtual void OnEnable()
        {
        }

        protected virtual void OnDisable()
        {
        }

        /// <summary>True when the GameObject is active in the hierarchy and the component is enabled.</summary>
        public virtual bool IsActive()
        {
            return isActiveAndEnabled;
        }
    }
}
