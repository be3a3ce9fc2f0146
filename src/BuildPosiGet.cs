/*
 * Each frame, moves the child MousePoint to the mouse's world position expressed in this object's
 * local space, with z forced to zero.
 */
using UnityEngine;

public class BuildPosiGet : MonoBehaviour {

	void Update ()
    {
        UpdateShow();
    }

    private void UpdateShow()
    {
        //将现在鼠标位置信息传入MousePoint空物体中,修改局部坐标，目的是在建造界面生成时的计算可以沿用地图界面的公式
        transform.Find("MousePoint").localPosition = new Vector3(
            transform.InverseTransformPoint(Camera.main.ScreenToWorldPoint(Input.mousePosition)).x,
            transform.InverseTransformPoint(Camera.main.ScreenToWorldPoint(Input.mousePosition)).y,
        0f);
    }
}
