/*
 * Shows a notice panel for one member. On each enable it fills a name line from
 * Mainload.Member_King and rebuilds a single large portrait under LiHuiShow. Its confirm button
 * closes the panel and drops the front entry of Mainload.Event_now. Newking_MemberIndex must be
 * set before the panel is enabled, because OnEnable reads it at once.
 */
using UnityEngine;
using UnityEngine.UI;

public class Event_9_PanelF : MonoBehaviour
{


    /// <summary>
    /// data//
    /// </summary>
    public int Newking_MemberIndex;
    GameObject MemberIconShow;

    private void Awake()
    {
        // Loaded in Awake, which runs before the first OnEnable, so the prefab is ready when
        // OnEnableShow first instantiates it.
        MemberIconShow = (GameObject)Resources.Load("PerLiHuiBig");

    }

    void Start()
    {
        //button//
        transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(SureBT);
        //start///
        InitShow();
    }



    private void OnEnable()
    {
        OnEnableShow();
    }

    private void InitShow()
    {
        transform.Find("Title").GetComponent<Text>().text = AllText.Text_UIA[1363][Mainload.SetData[4]];
        transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1364][Mainload.SetData[4]];
    }

    private void OnEnableShow()
    {
        transform.Find("KingName").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1365][Mainload.SetData[4]].Replace("@", Mainload.Member_King[Newking_MemberIndex][2].Split('|')[0]);

        //del//
        for (int i = 0; i < transform.Find("LiHuiShow").childCount; i++)
        {
            // Destroy is deferred to the end of the frame, so childCount and the child indices
            // stay fixed while this loop runs.
            Destroy(transform.Find("LiHuiShow").GetChild(i).gameObject);
        }

        //show//
        GameObject show = Instantiate(MemberIconShow);

        show.name= Newking_MemberIndex.ToString();
        show.transform.GetComponent<PerLiHuiBig>().ShowID = 12;
        show.transform.GetComponent<PerLiHuiBig>().isShowInfo = true;

        show.transform.SetParent(transform.Find("LiHuiShow"));
        show.transform.localScale = new Vector3(1, 1, 1);
        show.transform.localPosition = new Vector3(0, 0, 0);


    }


    private void SureBT()
    {
        Mainload.isShowPanel=false;
        //hide//
        transform.parent.parent.Find("Back").gameObject.SetActive(false);
        //delete///
        Mainload.Event_now.RemoveAt(0);
        transform.parent.gameObject.SetActive(false);
        gameObject.SetActive(false);
    }

}
