using UnityEngine;

public class FengdiShowMap : MonoBehaviour
{
    int FengdiIndex;
    GameObject FengdiShow;

    // Start is called before the first frame update
    void Start()
    {
        initData();
    }

    // Update is called once per frame
    void Update()
    {
        updateShow();
    }

    void initData()
    {
        // The first child's name is the fief index; the marker is only switched on here once the
        // fief's owned flag becomes "1".
        FengdiIndex = int.Parse(transform.GetChild(0).gameObject.name);
        FengdiShow = transform.GetChild(0).gameObject;
    }

    void updateShow()
    {
        if (Mainload.Fengdi_now[FengdiIndex][0] == "1" && (FengdiShow.activeSelf == false))
        {
            FengdiShow.SetActive(true);
        }
    }

}
