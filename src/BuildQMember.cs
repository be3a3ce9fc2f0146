/*
 * After a 0.05-second delay on enable, sets the body sprite's sorting order from this object's
 * "A|B|P" name.
 */
using UnityEngine;

public class BuildQMember : MonoBehaviour {
    private void OnEnable()
    {
        //延迟执行
        Invoke("OnEnableShow", 0.05f);
    }

    private void OnEnableShow()
    {
        //出现订单图层顺序，名字控制 A+B+P
        float a_mouse = float.Parse(name.Split('|')[0]) + float.Parse(name.Split('|')[1]);

        float p = float.Parse(name.Split('|')[2]);

        // E.g. name "1|2|0.5", PosiA 3, PosiB 4: (3+4+3+0.5)*10 = 105.
        transform.Find("body").GetComponent<SpriteRenderer>().sortingOrder = Mathf.RoundToInt((transform.parent.parent.parent.GetComponent<PerBuildScene>().PosiA + transform.parent.parent.parent.GetComponent<PerBuildScene>().PosiB + a_mouse + p) * 10);
    }
}
