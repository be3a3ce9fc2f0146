// Stand-in for DOTween's DOTweenComponent (DG.Tweening.Core): the script that moves every tween
// on each frame by the engine's Time.deltaTime.
using UnityEngine;

namespace DG.Tweening.Core
{
    public class DOTweenComponent : MonoBehaviour
    {
        void Update()
        {
            DOTween.Update(Time.deltaTime);
        }
    }
}
