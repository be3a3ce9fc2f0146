/*
 * Runs one city marker on the street map; the city index is the name of the GameObject two levels
 * up. Update polls Mainload every frame. Each watched value is compared with a cached copy, and
 * work happens only on a change: the city's field 0 id, the XunXing_King pair, the field 6 event
 * list and the city's WarEvent_Now index. The id icon and the XunXing map share the JunShow
 * container. Pointer enter and exit pass a "city|-1" key and a screen position to MapCXInfoPanel
 * six levels up. A click picks a Mainload open flag from the current WarShow and field 0 state.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class PerShopStreetMap : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler//商街地图每个城市预制的
{
    public int WarEventIndex = 0;
    int CityID;
    string PanJunID_Last;
    string EventData_last;
    int WarEventIndex_Last;
    string CityID_XunXing_Last;
    string XianID_Xunxing_Last;
    GameObject XunXingMapA;
    void Awake()
    {
        // The XunXing map prefab is loaded once here and instantiated again each time it is shown.
        XunXingMapA = (GameObject)Resources.Load("XunXingMap");
    }
    void Start ()
    {
        transform.GetComponent<Button>().onClick.AddListener(ClickBT);
        initData();
        initShow();
	}
    void Update()
    {
        UpdateShow();
    }
    void initData()
    {
        CityID = System.Int32.Parse(transform.parent.parent.gameObject.name);
        // -2 can never equal a FindIndex result, which is -1 or higher, so the first Update always
        // sets WarShow. PanJunID_Last starts null, so the id block also runs on the first frame.
        WarEventIndex_Last = -2;
    }
    void initShow()
    {
        transform.Find("Name").GetComponent<Text>().text = AllText.Text_City[CityID][Mainload.SetData[4]].Split('~')[0];
    }
    void UpdateShow()
    {
        //更新Panjun
        if (PanJunID_Last != Mainload.CityData_now[CityID][0][0].Split('|')[0])
        {
            PanJunID_Last = Mainload.CityData_now[CityID][0][0].Split('|')[0];
            //把之前的都删了
            for (int i = 0; i < transform.Find("JunShow").childCount; i++)
            {
                Destroy(transform.Find("JunShow").GetChild(i).gameObject);
            }
            if (Mainload.CityData_now[CityID][0][0].Split('|')[0] != "-1")
            {
                // The first '|' part of field 0 names the prefab, so "7" loads "AllPanjun/Icon/7".
                // The value "-1" leaves JunShow empty.
                GameObject NowMonstA = Instantiate((GameObject)Resources.Load("AllPanjun/Icon/" + Mainload.CityData_now[CityID][0][0].Split('|')[0]));
                NowMonstA.name = Mainload.CityData_now[CityID][0][0].Split('|')[0];
                NowMonstA.transform.SetParent(transform.Find("JunShow"));
                NowMonstA.transform.localScale = new Vector3(1, 1, 1);
                NowMonstA.transform.localPosition = new Vector3(0, 0, 0);
            }
        }
        //更新寻星地图
        if (CityID_XunXing_Last != Mainload.XunXing_King[0] || XianID_Xunxing_Last != Mainload.XunXing_King[1])
        {
            CityID_XunXing_Last = Mainload.XunXing_King[0];
            XianID_Xunxing_Last = Mainload.XunXing_King[1];
            // JunShow is used for the XunXing map only when the city's id is "-1". The map is
            // shown when XunXing_King holds this city with "-1" as its second value; in every
            // other case, any children are cleared.
            if (Mainload.CityData_now[CityID][0][0].Split('|')[0] == "-1")
            {
                if (CityID_XunXing_Last == CityID.ToString() && XianID_Xunxing_Last == "-1")
                {
                    for (int i = 0; i < transform.Find("JunShow").childCount; i++)
                    {
                        Destroy(transform.Find("JunShow").GetChild(i).gameObject);
                    }
                    GameObject NowMonstA = Instantiate(XunXingMapA);
                    NowMonstA.transform.SetParent(transform.Find("JunShow"));
                    NowMonstA.transform.localScale = new Vector3(1, 1, 1);
                    NowMonstA.transform.localPosition = new Vector3(0, 0, 0);
                }
                else if(transform.Find("JunShow").childCount>0)
                {
                    //把之前的都删了
                    for (int i = 0; i < transform.Find("JunShow").childCount; i++)
                    {
                        Destroy(transform.Find("JunShow").GetChild(i).gameObject);
                    }
                }
            }
        }
        //更新攀龙
        if (EventData_last != Mainload.CityData_now[CityID][0][6])
        {
            EventData_last = Mainload.CityData_now[CityID][0][6];
            // Field 6 is a '|'-separated list whose entries start with a tag before '^'. Any entry
            // tagged "D~2", as in "A~1^3|D~2^5", turns PanLEvent on; otherwise it is turned off.
            string[] DayEventA = Mainload.CityData_now[CityID][0][6].Split('|');
            bool isPanLong = false;
            for (int i = 0; i < DayEventA.Length; i++)
            {
                if (DayEventA[i].Split('^')[0] == "D~2")
                {
                    isPanLong = true;
                    break;
                }
            }
            transform.Find("PanLEvent").gameObject.SetActive(isPanLong);
        }
        //更新战争
        // The city's war is the WarEvent_Now row whose field 3 is "city|-1" (-1 for none); WarShow
        // shows while there is one, and hover and click read its index.
        int _WarEventIndex = Mainload.WarEvent_Now.FindIndex(War => War[3] == CityID.ToString() + "|-1");
        if (WarEventIndex_Last != _WarEventIndex)
        {
            WarEventIndex_Last = _WarEventIndex;
            WarEventIndex = _WarEventIndex;
            transform.Find("WarShow").gameObject.SetActive(_WarEventIndex != -1);
        }
    }
    public void OnPointerEnter(PointerEventData eventData)
    {
        // WarShow's state decides which MapCXInfoPanel key receives "city|-1". Only the war case
        // also passes WarEventIndex.
        if (transform.Find("WarShow").gameObject.activeSelf)
        {
            transform.parent.parent.parent.parent.parent.parent.Find("MapCXInfoPanel").GetComponent<MapCXInfoPanel>().CityID_XianID_EnterB = CityID.ToString() + "|-1";
            transform.parent.parent.parent.parent.parent.parent.Find("MapCXInfoPanel").GetComponent<MapCXInfoPanel>().WarEventIndex_Enter = WarEventIndex;
        }
        else
        {
            transform.parent.parent.parent.parent.parent.parent.Find("MapCXInfoPanel").GetComponent<MapCXInfoPanel>().CityID_XianID_EnterA = CityID.ToString() + "|-1";
        }

        // The info position is placed to the right of the marker, 20 or 60 units scaled by UIScal
        // depending on SetData[4].
        if(Mainload.SetData[4]==0)
        {
            transform.parent.parent.parent.parent.parent.parent.Find("MapCXInfoPanel").GetComponent<MapCXInfoPanel>().CityXianInfoPosi_Enter = transform.position + new Vector3(20*Mainload.UIScal, 0, 0);
        }
        else
        {
            transform.parent.parent.parent.parent.parent.parent.Find("MapCXInfoPanel").GetComponent<MapCXInfoPanel>().CityXianInfoPosi_Enter = transform.position + new Vector3(60*Mainload.UIScal, 0, 0);
        }
    }
    public void OnPointerExit(PointerEventData eventData)
    {
        // Both keys are reset to the text "null", not a null reference, whichever one was set on
        // enter.
        transform.parent.parent.parent.parent.parent.parent.Find("MapCXInfoPanel").GetComponent<MapCXInfoPanel>().CityID_XianID_EnterA = "null";
        transform.parent.parent.parent.parent.parent.parent.Find("MapCXInfoPanel").GetComponent<MapCXInfoPanel>().CityID_XianID_EnterB = "null";
    }
    void ClickBT()
    {
        // Guide_order goes up by one with each click until it reaches 100, and then stays there.
        if(Mainload.Guide_order<100)
        {
            Mainload.Guide_order++;
        }
        // This branch depends on WarShow, which UpdateShow keeps current. Every branch stores the
        // same "city|-1" key and sets a different Mainload open flag.
        if(transform.Find("WarShow").gameObject.activeSelf)//打仗的去打仗界面
        {
            Mainload.City_XianIndex_Click = CityID.ToString() + "|-1";
            Mainload.isCityXianWarPanelOpen = true;
        }
        else//不打仗的
        {
            if(Mainload.CityData_now[CityID][0][0].Split('|')[0] == "-1")//无守军
            {
                Mainload.City_XianIndex_Click = CityID.ToString() + "|-1";
                Mainload.isCityDataPanelOpen = true;
            }
            else//有守军
            {
                Mainload.City_XianIndex_Click = CityID.ToString() + "|-1";
                Mainload.isCityXianNoShouPanelOpen = true;
            }
        }
    }
}
