/*
 * Dims every sprite under the object named Build, found three levels up, to half alpha while a
 * collider tagged BuildTipDiXing overlaps this trigger, and restores full opacity when it leaves.
 */
using UnityEngine;
using DG.Tweening;
//非选择时城市类型的透明度变化显示
public class TouMingShow : MonoBehaviour
{
    private Transform _Build;
    void Awake()
    {
        // Every child of Build needs a SpriteRenderer, since both loops set its color without
        // checking.
        _Build = transform.parent.parent.parent.Find("Build");
    }
    public void OnTriggerStay2D(Collider2D collidedObject)
    {
        if (collidedObject.gameObject.tag == "BuildTipDiXing")
        {
            for (int i = 0; i < _Build.childCount; i++)
            {
                _Build.GetChild(i).GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0.5f);
            }
        }
    }
    public void OnTriggerExit2D(Collider2D collidedObject)
    {
        if (collidedObject.gameObject.tag == "BuildTipDiXing")
        {
            for (int i = 0; i < _Build.childCount; i++)
            {
                _Build.GetChild(i).GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
            }
        }
    }
}
