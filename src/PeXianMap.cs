/*
 * Drives one county button on the map. Its city and county IDs come from GameObject names, and
 * each Update polls Mainload's county row, the XunXing_King pair and the war list, rebuilding the
 * JunShow icon and toggling the PanLEvent and WarShow markers only when a cached value has
 * changed. Hovering passes the county key and a panel position to MapCXInfoPanel. Clicking sets
 * Mainload.City_XianIndex_Click and one of three panel flags, chosen by WarShow and field 5.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;


public class PeXianMap : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{
    #region 数据
    [HideInInspector]
    public int WarEventIndex;

    private int CityID;
    private int XianID;

    private string PanJunID_Last;

    private string EventData_last;

    private int WarEventIndex_Last;

    private string CityID_XunXing_Last;
    private string XianID_Xunxing_Last;

    private GameObject XunXingMapA;
    #endregion


    void Awake()
    {
        // Loaded once here and instantiated whenever XunXing_King points at this county.
        XunXingMapA = Resources.Load("XunXingMap") as GameObject;
    }
    void Start()
    {
        transform.GetComponent<Button>().onClick.AddListener(ClickBT);

        initData();
        initShow();
    }

    void Update()
    {
        updateShow();
    }

    #region //初始显示
    void initData()
    {
        // Both names must parse as integers: the city ID comes from the great-grandparent, the
        // county ID from this object.
        CityID = int.Parse(transform.parent.parent.parent.gameObject.name);
        XianID = int.Parse(name);
        // -2 never equals a FindIndex result, so the first Update always sets WarShow; the string
        // caches start null and likewise differ on the first frame.
        WarEventIndex_Last = -2;
    }
    void initShow()
    {
        // Takes the Text_City entry for SetData[4], keeps the part after the first '~' and picks
        // the XianID-th '|' field, e.g. "A~B|C|D" with XianID 1 gives "C".
        transform.Find("Name").GetComponent<Text>().text = AllText.Text_City[CityID][Mainload.SetData[4]].Split('~')[1].Split('|')[XianID];
    }
    void updateShow()
    {
        // The first '|' part of field 5 is a PanJun ID, or "-1" for none; rows are indexed by
        // XianID + 1, so county 0 reads row 1.
        if (PanJunID_Last != Mainload.CityData_now[CityID][XianID + 1][5].Split('|')[0])
        {
            PanJunID_Last = Mainload.CityData_now[CityID][XianID + 1][5].Split('|')[0];

            // Destroy is deferred to the end of the frame, so childCount stays fixed during the
            // loop and every old icon goes.
            for (int i = 0; i < transform.Find("JunShow").childCount; i++)
            {
                Destroy(transform.Find("JunShow").GetChild(i).gameObject);
            }

            if (Mainload.CityData_now[CityID][XianID + 1][5].Split('|')[0] != "-1")
            {
                GameObject _ogj = Instantiate(Resources.Load("AllPanjun/Icon/" + Mainload.CityData_now[CityID][XianID + 1][5].Split('|')[0])) as GameObject;
                _ogj.name= Mainload.CityData_now[CityID][XianID + 1][5].Split('|')[0];
                _ogj.transform.SetParent(transform.Find("JunShow"));
                _ogj.transform.localScale = new Vector3(1, 1, 1);
                _ogj.transform.localPosition = new Vector3(0, 0, 0);
            }
        }


        // The XunXing icon shows only when this county has no PanJun; when it has one, the PanJun
        // icon keeps the slot and this block only updates the cache.
        if(CityID_XunXing_Last != Mainload.XunXing_King[0]|| XianID_Xunxing_Last != Mainload.XunXing_King[1])
        {
            CityID_XunXing_Last = Mainload.XunXing_King[0];
            XianID_Xunxing_Last = Mainload.XunXing_King[1];
            if (Mainload.CityData_now[CityID][XianID + 1][5].Split('|')[0] == "-1")
            {
                if(CityID_XunXing_Last == CityID.ToString() && XianID_Xunxing_Last==XianID.ToString())
                {
                    for (int i = 0; i < transform.Find("JunShow").childCount; i++)
                    {
                        Destroy(transform.Find("JunShow").GetChild(i).gameObject);
                    }
                    GameObject PanjunIcon = Instantiate(XunXingMapA);
                    PanjunIcon.transform.SetParent(transform.Find("JunShow"));
                    PanjunIcon.transform.localScale = new Vector3(1, 1, 1);
                    PanjunIcon.transform.localPosition = new Vector3(0, 0, 0);
                }
                else if (transform.Find("JunShow").childCount > 0)
                {
                    for (int i = 0; i < transform.Find("JunShow").childCount; i++)
                    {
                        Destroy(transform.Find("JunShow").GetChild(i).gameObject);
                    }
                }
            }
        }


        if (EventData_last != Mainload.CityData_now[CityID][XianID + 1][6])
        {
            EventData_last = Mainload.CityData_now[CityID][XianID + 1][6];

            // Field 6 holds '|'-separated events whose part before '^' is a type; PanLEvent shows
            // if any has type "D~2", e.g. "A^1|D~2^5" shows it.
            string[] _Event = Mainload.CityData_now[CityID][XianID + 1][6].Split('|');

            bool isShowPanL = false;
            for (int i= 0;i < _Event.Length; i++)
            {
                if(_Event[i].Split('^')[0] == "D~2")
                {
                    isShowPanL = true;
                    break;
                }
            }
            transform.Find("PanLEvent").gameObject.SetActive(isShowPanL);
        }

        // The county's war is the WarEvent_Now row whose field 3 is "city|county" (-1 for none);
        // WarShow shows while there is one, and hover and click read its index.
        int _WarEventIndex = Mainload.WarEvent_Now.FindIndex(War => War[3] == CityID.ToString() + "|" + XianID.ToString());
        if (WarEventIndex_Last != _WarEventIndex)
        {
            WarEventIndex_Last = _WarEventIndex;
            WarEventIndex = _WarEventIndex;
            transform.Find("WarShow").gameObject.SetActive(_WarEventIndex != -1);
        }
    }
    #endregion




    #region //进入/离开

    public void OnPointerEnter(PointerEventData eventData)
    {
        // With a war, the key goes to EnterB together with the war index; otherwise it goes to
        // EnterA.
        if (transform.Find("WarShow").gameObject.activeSelf)
        {
            transform.parent.parent.parent.parent.parent.parent.parent.Find("MapCXInfoPanel").GetComponent<MapCXInfoPanel>().CityID_XianID_EnterB = CityID.ToString() + "|" + XianID.ToString();
            transform.parent.parent.parent.parent.parent.parent.parent.Find("MapCXInfoPanel").GetComponent<MapCXInfoPanel>().WarEventIndex_Enter = WarEventIndex;
        }
        else
        {
            transform.parent.parent.parent.parent.parent.parent.parent.Find("MapCXInfoPanel").GetComponent<MapCXInfoPanel>().CityID_XianID_EnterA = CityID.ToString() + "|" + XianID.ToString();
        }
        // The info panel sits right of the button by 20 or 50 units times UIScal, chosen by the
        // same SetData[4] value that picks the name text.
        if(Mainload.SetData[4] == 0)
        {
            transform.parent.parent.parent.parent.parent.parent.parent.Find("MapCXInfoPanel").GetComponent<MapCXInfoPanel>().CityXianInfoPosi_Enter = transform.position + new Vector3(20 * Mainload.UIScal, 0, 0);
        }
        else
        {
            transform.parent.parent.parent.parent.parent.parent.parent.Find("MapCXInfoPanel").GetComponent<MapCXInfoPanel>().CityXianInfoPosi_Enter = transform.position + new Vector3(50 * Mainload.UIScal, 0, 0);
        }
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        // Both keys get the literal string "null", not a null reference.
        transform.parent.parent.parent.parent.parent.parent.parent.Find("MapCXInfoPanel").GetComponent<MapCXInfoPanel>().CityID_XianID_EnterA = "null";
        transform.parent.parent.parent.parent.parent.parent.parent.Find("MapCXInfoPanel").GetComponent<MapCXInfoPanel>().CityID_XianID_EnterB = "null";
    }
    #endregion




    #region //数据交互
    void ClickBT()
    {
        // A war takes priority; otherwise a county without a PanJun sets the county data panel
        // flag and one with a PanJun sets the NoShou panel flag, each after writing the same
        // "city|county" key.
        if (transform.Find("WarShow").gameObject.activeSelf)
        {
            Mainload.City_XianIndex_Click = CityID.ToString() + "|" + XianID.ToString();
            Mainload.isCityXianWarPanelOpen = true;
        }
        else
        {
            if(Mainload.CityData_now[CityID][XianID + 1][5].Split('|')[0] == "-1")
            {
                Mainload.City_XianIndex_Click = CityID.ToString() + "|" + XianID.ToString();
                Mainload.isXianDataPanelOpen = true;
            }
            else
            {
                Mainload.City_XianIndex_Click = CityID.ToString() + "|" + XianID.ToString();
                Mainload.isCityXianNoShouPanelOpen = true;
            }

        }
    }
    #endregion
}
