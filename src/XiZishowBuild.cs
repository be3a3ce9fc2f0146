/*
 * Sorts the body sprite at (PosiA + PosiB + oderNum) * 10 + 1 from the PerBuildScene three parents
 * up; for example, 3 + 4 + 1 gives 81.
 */
using UnityEngine;

public class XiZiShowBuild : MonoBehaviour
{
    public int oderNum;
    void OnEnable()
    {
        Invoke("OnEnableShow", 0.05f);
    }
    void OnEnableShow()
    {
        transform.Find("body").GetComponent<SpriteRenderer>().sortingOrder = (transform.parent.parent.parent.GetComponent<PerBuildScene>().PosiA + transform.parent.parent.parent.GetComponent<PerBuildScene>().PosiB + oderNum) * 10 + 1;
    }
}
