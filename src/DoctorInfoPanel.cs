/*
 * Shows one doctor's details and portrait, chosen by the 'city|member' pair in
 * Mainload.DoctorIndex_Enter. Each OnEnable first reads the doctor's fields into the private
 * strings and then writes them into the child labels and rebuilds the icon, so the data step must
 * run first. Start fills only the fixed captions.
 */
using UnityEngine;
using UnityEngine.UI;
public class DoctorInfoPanel : MonoBehaviour {
    private GameObject MemberIconShow;
     private string DoctorName;
    private string OldNum;
    private string ShouMingNum;
    private string CostNeed; 
    private string PinXingName; 
    private string YiShu;
    private int CityID;
    private int MemberIndex;
    /// <summary>
    /// The icon prefab is loaded once, and every enable instantiates a fresh copy of it.
    /// </summary>
    private void Awake()
    {
        MemberIconShow = (GameObject)Resources.Load("PerLiHuiBig");
    }
    private void Start()
    {
        initShow();
    }
    private void OnEnable()
     {
        OnEnableData();
         OnEnableShow();

    }
    void initShow()
    {
        transform.Find("Info").Find("Shenfen").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1151][Mainload.SetData[4]];
        transform.Find("Info").Find("Coins").Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[1152][Mainload.SetData[4]];
    }
    void OnEnableData()
    {
        // DoctorIndex_Enter holds the city index and the member index, split on '|'.
        CityID = int.Parse(Mainload.DoctorIndex_Enter.Split('|')[0]);
        MemberIndex = int.Parse(Mainload.DoctorIndex_Enter.Split('|')[1]);
          // Field 2 of the doctor row is '|'-separated: part 0 is the name, part 3 indexes
          // Text_PinXing, and part 4 is both shown and fed to CostForDoctor.
          DoctorName = Mainload.Doctor_now[CityID][MemberIndex][2].Split('|')[0];
          OldNum = Mainload.Doctor_now[CityID][MemberIndex][3];
        CostNeed = FormulaData.CostForDoctor(int.Parse(Mainload.Doctor_now[CityID][MemberIndex][2].Split('|')[4])).ToString();
        ShouMingNum = Mainload.Doctor_now[CityID][MemberIndex][2].Split('|')[2];
        PinXingName = AllText.Text_PinXing[int.Parse(Mainload.Doctor_now[CityID][MemberIndex][2].Split('|')[3])][Mainload.SetData[4]];
        YiShu = Mainload.Doctor_now[CityID][MemberIndex][2].Split('|')[4];
    }
    void OnEnableShow()
    {
        transform.Find("Name").GetComponent<Text>().text = DoctorName;
         // Each template carries an '@' placeholder that is replaced by the value.
         transform.Find("Info").Find("Data_NL").GetComponent<Text>().text = AllText.Text_UIA[1063][Mainload.SetData[4]].Replace("@", OldNum);
        transform.Find("Info").Find("Data_YiShu").GetComponent<Text>().text = AllText.Text_UIA[1153][Mainload.SetData[4]].Replace("@", YiShu);
        transform.Find("Info").Find("Data_PX").GetComponent<Text>().text = AllText.Text_UIA[1076][Mainload.SetData[4]].Replace("@", PinXingName);
        transform.Find("Info").Find("Coins").Find("Num").GetComponent<Text>().text = CostNeed;
        // Destroy is deferred until the frame ends, so childCount stays fixed and GetChild(i)
        // reaches every old icon.
        for (int i = 0; i < transform.Find("IconShow").childCount; i++)
        {
            Destroy(transform.Find("IconShow").GetChild(i).gameObject);
        }
         GameObject MemberIconShowInto = Instantiate(MemberIconShow);
        MemberIconShowInto.name = MemberIndex.ToString();
        MemberIconShowInto.transform.GetComponent<PerLiHuiBig>().ShijiaIndex = CityID;
        MemberIconShowInto.transform.GetComponent<PerLiHuiBig>().ShowID = 6;
        MemberIconShowInto.transform.GetComponent<PerLiHuiBig>().isShowInfo = false;
        // After parenting, scale and position are reset so the icon sits centred at unit scale
        // under IconShow.
        MemberIconShowInto.transform.SetParent(transform.Find("IconShow"));
        MemberIconShowInto.transform.localScale = new Vector3(1,1,1);
        MemberIconShowInto.transform.localPosition = new Vector3(0, 0, 0);
    }
}
