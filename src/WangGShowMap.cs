/*
 * Keeps a map marker's first child visible only while its kingdom entry is in use. The entry index
 * comes from that child's name. Every FixedUpdate checks whether column 0 of
 * Mainload.WangGData_now is "null", and SetActive is called only when the state actually changes.
 */
using UnityEngine;

public class WangGShowMap : MonoBehaviour
{
    private int WangGIndex;
    private GameObject WangGShow;

    // Use this for initialization
    void Start()
    {
        initData();
    }
    private void FixedUpdate()
    {
        updateShow();
    }

    private void initData()
    {
        WangGIndex = int.Parse(transform.GetChild(0).gameObject.name);
        WangGShow = transform.GetChild(0).gameObject;
    }

    private void updateShow()
    {
        if (Mainload.WangGData_now[WangGIndex][0] != "null")
        {
            if (!WangGShow.activeSelf)
                WangGShow.SetActive(true);
        }
        else
        {
            if (WangGShow.activeSelf)
                WangGShow.SetActive(false);
        }
    }
}
