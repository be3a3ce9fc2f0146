/*
 * Shows one member from the Mainload.Member_other or Mainload.Member_Other_qu table, with either a
 * tip or two action buttons. ShijiaIndex and MemberIndex pick the record, MemberClass picks the
 * table, and StateID picks between the tip and the buttons. All four public fields must be set
 * before Start, because initShow reads them there. SelectA hands the member's indices and ID to
 * the PanelJ panel and opens it. SelectB runs a class-specific FormulaData or FormuAct call, then
 * has the ShiJiaPanelF ancestor drop the member by ID and redraw.
 */
using UnityEngine;
using UnityEngine.UI;

public class PerMemberHuoPin : MonoBehaviour
{
    public int ShijiaIndex;
    public int MemberClass;
    public int MemberIndex;
    public int StateID;
    GameObject PerMemberBTA;
    string MemberID;

    private void Awake()
    {
        // The prefab is loaded in Awake so it is ready when Start calls initShow to instantiate
        // it.
        PerMemberBTA = (GameObject)Resources.Load("PerMemberBT");
    }
    private void Start()
    {
        transform.Find("SelectA").GetComponent<Button>().onClick.AddListener(SelectABT);
        transform.Find("SelectB").GetComponent<Button>().onClick.AddListener(SelectBBT);

        initShow();
    }
    void initShow()
    {
        GameObject perrs = Instantiate(PerMemberBTA);
        perrs.name = MemberIndex.ToString();
        // MemberClass 0 reads Member_other and 1 reads Member_Other_qu. Any other value sets
        // neither ShowId nor MemberID, which then stays null.
        if (MemberClass == 0)
        {
            perrs.transform.GetComponent<PerMemberBT>().ShowId = 14;
            // Element 0 of the record becomes MemberID, which both button handlers use later.
            MemberID = Mainload.Member_other[ShijiaIndex][MemberIndex][0];
        }
        else if (MemberClass == 1)
        {
            perrs.transform.GetComponent<PerMemberBT>().ShowId = 61;
            MemberID = Mainload.Member_Other_qu[ShijiaIndex][MemberIndex][0];
        }

        perrs.transform.GetComponent<PerMemberBT>().ShijiaIndex = ShijiaIndex;

        perrs.transform.SetParent(transform.Find("MemberShow"));
        // SetParent keeps the world position by default, so scale and local position are reset to
        // sit the entry at the MemberShow origin.
        perrs.transform.localScale = new Vector3(1, 1, 1);
        perrs.transform.localPosition = new Vector3(0, 0, 0);

        // StateID 0 shows only the tip and hides both buttons, so neither handler can fire. Any
        // other value shows the buttons.
        if (StateID == 0)
        {
            // Text_UIA is indexed by text id, then by the column in Mainload.SetData[4].
            transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[1564][Mainload.SetData[4]];
            transform.Find("TipA").gameObject.SetActive(true);
            transform.Find("SelectA").gameObject.SetActive(false);
            transform.Find("SelectB").gameObject.SetActive(false);
        }
        else
        {
            transform.Find("TipA").gameObject.SetActive(false);
            transform.Find("SelectA").gameObject.SetActive(true);
            transform.Find("SelectB").gameObject.SetActive(true);

            if (MemberClass == 0)
            {
                // Record field 2 is a '|'-separated string. Entry 4 being "0" or "1" picks the
                // SelectA label, and any other value leaves the label unchanged.
                if (Mainload.Member_other[ShijiaIndex][MemberIndex][2].Split('|')[4] == "0")
                {
                    transform.Find("SelectA").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1163][Mainload.SetData[4]];
                }
                else if (Mainload.Member_other[ShijiaIndex][MemberIndex][2].Split('|')[4] == "1")
                {
                    transform.Find("SelectA").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1164][Mainload.SetData[4]];
                }

                // Record field 3 is parsed as an integer, and SelectA is enabled only when it is
                // at least Mainload.OldFenjie[1]. For example, 15 against a threshold of 16
                // disables it.
                if (int.Parse(Mainload.Member_other[ShijiaIndex][MemberIndex][3]) >= Mainload.OldFenjie[1])
                {
                    transform.Find("SelectA").GetComponent<Button>().interactable = true;
                }
                else
                {
                    transform.Find("SelectA").GetComponent<Button>().interactable = false;
                }
                transform.Find("SelectB").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1166][Mainload.SetData[4]];
            }
            else if (MemberClass == 1)
            {
                // For this class, SelectA is enabled unless entry 1 of field 2 is "-1".
                if (Mainload.Member_Other_qu[ShijiaIndex][MemberIndex][2].Split('|')[1] != "-1")
                {
                    transform.Find("SelectA").GetComponent<Button>().interactable = true;
                }
                else
                {
                    transform.Find("SelectA").GetComponent<Button>().interactable = false;
                }

                if (Mainload.Member_Other_qu[ShijiaIndex][MemberIndex][2].Split('|')[4] == "0")
                {
                    transform.Find("SelectA").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1163][Mainload.SetData[4]];
                }
                else if (Mainload.Member_Other_qu[ShijiaIndex][MemberIndex][2].Split('|')[4] == "1")
                {
                    transform.Find("SelectA").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1164][Mainload.SetData[4]];
                }

                // Each class gets its own SelectB label, 1166 for class 0 and 1165 for class 1.
                transform.Find("SelectB").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1165][Mainload.SetData[4]];

            }


        }



    }

    void SelectABT()
    {
        // PanelJ is found as a child of the fifth ancestor, so this depends on a fixed hierarchy
        // depth.
        transform.parent.parent.parent.parent.parent.Find("PanelJ").GetComponent<ShiJiaPanelJ>().ShijiaIndex_maryy = ShijiaIndex;
        transform.parent.parent.parent.parent.parent.Find("PanelJ").GetComponent<ShiJiaPanelJ>().MemberClass_Maryy = MemberClass;
        transform.parent.parent.parent.parent.parent.Find("PanelJ").GetComponent<ShiJiaPanelJ>().MemberIndex_Marry = MemberIndex;
        transform.parent.parent.parent.parent.parent.Find("PanelJ").GetComponent<ShiJiaPanelJ>().MemberID_Marry = MemberID;

        // All four values are assigned before PanelJ is activated.
        transform.parent.parent.parent.parent.parent.Find("PanelJ").gameObject.SetActive(true);
    }
    void SelectBBT()
    {
        // This branch matches the table initShow read MemberID from.
        if (MemberClass == 0)
        {
            FormulaData.Member_Other_Dead(ShijiaIndex, MemberIndex);
        }
        else if (MemberClass == 1)
        {
            FormuAct.Member_BeiXiu(ShijiaIndex, MemberIndex, false, true);
        }
        // ShiJiaPanelF sits on the fourth ancestor, one level below the object that holds PanelJ.
        // The member is removed by the ID captured in initShow, and then the view is redrawn.
        transform.parent.parent.parent.parent.GetComponent<ShiJiaPanelF>().RemoveMember(MemberID);
        transform.parent.parent.parent.parent.GetComponent<ShiJiaPanelF>().UpdateShow();
    }

}
