/*
 * Builds a four-tab panel where each tab button shows one of the children ShowA to ShowD and hides
 * the other three. A sibling object named PanelK is hidden on every tab switch and on close. Start
 * wires the five buttons, sizes and fills the labels from the AllText tables, and then opens tab
 * A. The tab panels read the public ShowID in their own enable and select code to choose which
 * member list they edit, so it must be set before they become active.
 */
using UnityEngine;
using UnityEngine.UI;

public class ZupuPanelC : MonoBehaviour
{
    /// <summary>
    /// In the shown tab panels, 0 selects an entry of Mainload.Member_now and 1 selects an entry of
    /// Mainload.Member_qu, indexed by Mainload.MemberIndex_click.
    /// </summary>
    public int ShowID;
    // Start is called before the first frame update
    void Start()
    {

        // Buttons are found by child name, so renaming a child in the scene makes Find return null
        // and this line throws at startup.
        GetComponent<Transform>().Find("CloseBT").GetComponent<Button>().onClick.AddListener(CloseBT);
        GetComponent<Transform>().Find("ClassABT").GetComponent<Button>().onClick.AddListener(ClassABT);
        GetComponent<Transform>().Find("ClassBBT").GetComponent<Button>().onClick.AddListener(ClassBBT);
        GetComponent<Transform>().Find("ClassCBT").GetComponent<Button>().onClick.AddListener(ClassCBT);
        GetComponent<Transform>().Find("ClassDBT").GetComponent<Button>().onClick.AddListener(ClassDBT);

        // Start runs once per component, so fonts, labels and the default tab are set only on the
        // first activation. Reopening the panel keeps whichever tab was last chosen.
        initSize();
        initShow();
    }

    void initSize()
    {
        // SetData[4] is the same value used as the column index into the AllText tables. The label
        // font is 18 when it is 0 and 16 for any other value.
        if (Mainload.SetData[4] == 0)
        {
            GetComponent<Transform>().Find("ClassABT").Find("Text").GetComponent<Text>().fontSize = 18;
            GetComponent<Transform>().Find("ClassBBT").Find("Text").GetComponent<Text>().fontSize = 18;
            GetComponent<Transform>().Find("ClassCBT").Find("Text").GetComponent<Text>().fontSize = 18;
            GetComponent<Transform>().Find("ClassDBT").Find("Text").GetComponent<Text>().fontSize = 18;

        }
        else
        {
            GetComponent<Transform>().Find("ClassABT").Find("Text").GetComponent<Text>().fontSize = 16;
            GetComponent<Transform>().Find("ClassBBT").Find("Text").GetComponent<Text>().fontSize = 16;
            GetComponent<Transform>().Find("ClassCBT").Find("Text").GetComponent<Text>().fontSize = 16;
            GetComponent<Transform>().Find("ClassDBT").Find("Text").GetComponent<Text>().fontSize = 16;
        }
    }

    void initShow()
    {
        // Each Text_UIA row holds one string per SetData[4] value. Rows 754 and 748 to 751 feed
        // the title and the four tab labels.
        GetComponent<Transform>().Find("Title").GetComponent<Text>().text = AllText.Text_UIA[754][Mainload.SetData[4]];
        GetComponent<Transform>().Find("ClassABT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[748][Mainload.SetData[4]];
        GetComponent<Transform>().Find("ClassBBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[749][Mainload.SetData[4]];
        GetComponent<Transform>().Find("ClassCBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[750][Mainload.SetData[4]];
        GetComponent<Transform>().Find("ClassDBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[751][Mainload.SetData[4]];

        // Opening tab A here makes it the default view and disables its button.
        ClassABT();
    }

    /// <summary>
    /// All four tab handlers follow one pattern. Each activates its own Show child, deactivates the
    /// other three, and disables only its own button, so the current tab cannot be reselected while
    /// the others stay clickable.
    /// </summary>
    void ClassABT()
    {
        // PanelK sits beside this panel under the same parent, not inside it, so the lookup goes
        // through parent.
        GetComponent<Transform>().parent.Find("PanelK").gameObject.SetActive(false);
        GetComponent<Transform>().Find("ShowA").gameObject.SetActive(true);
        GetComponent<Transform>().Find("ShowB").gameObject.SetActive(false);
        GetComponent<Transform>().Find("ShowC").gameObject.SetActive(false);
        GetComponent<Transform>().Find("ShowD").gameObject.SetActive(false);
        GetComponent<Transform>().Find("ClassABT").GetComponent<Button>().interactable = false;
        GetComponent<Transform>().Find("ClassBBT").GetComponent<Button>().interactable = true;
        GetComponent<Transform>().Find("ClassCBT").GetComponent<Button>().interactable = true;
        GetComponent<Transform>().Find("ClassDBT").GetComponent<Button>().interactable = true;
    }
    void ClassBBT()
    {
        GetComponent<Transform>().parent.Find("PanelK").gameObject.SetActive(false);
        GetComponent<Transform>().Find("ShowA").gameObject.SetActive(false);
        GetComponent<Transform>().Find("ShowB").gameObject.SetActive(true);
        GetComponent<Transform>().Find("ShowC").gameObject.SetActive(false);
        GetComponent<Transform>().Find("ShowD").gameObject.SetActive(false);
        GetComponent<Transform>().Find("ClassABT").GetComponent<Button>().interactable = true;
        GetComponent<Transform>().Find("ClassBBT").GetComponent<Button>().interactable = false;
        GetComponent<Transform>().Find("ClassCBT").GetComponent<Button>().interactable = true;
        GetComponent<Transform>().Find("ClassDBT").GetComponent<Button>().interactable = true;
    }
    void ClassCBT()
    {
        GetComponent<Transform>().parent.Find("PanelK").gameObject.SetActive(false);
        GetComponent<Transform>().Find("ShowA").gameObject.SetActive(false);
        GetComponent<Transform>().Find("ShowB").gameObject.SetActive(false);
        GetComponent<Transform>().Find("ShowC").gameObject.SetActive(true);
        GetComponent<Transform>().Find("ShowD").gameObject.SetActive(false);
        GetComponent<Transform>().Find("ClassABT").GetComponent<Button>().interactable = true;
        GetComponent<Transform>().Find("ClassBBT").GetComponent<Button>().interactable = true;
        GetComponent<Transform>().Find("ClassCBT").GetComponent<Button>().interactable = false;
        GetComponent<Transform>().Find("ClassDBT").GetComponent<Button>().interactable = true;
    }
    void ClassDBT()
    {
        GetComponent<Transform>().parent.Find("PanelK").gameObject.SetActive(false);
        GetComponent<Transform>().Find("ShowA").gameObject.SetActive(false);
        GetComponent<Transform>().Find("ShowB").gameObject.SetActive(false);
        GetComponent<Transform>().Find("ShowC").gameObject.SetActive(false);
        GetComponent<Transform>().Find("ShowD").gameObject.SetActive(true);
        GetComponent<Transform>().Find("ClassABT").GetComponent<Button>().interactable = true;
        GetComponent<Transform>().Find("ClassBBT").GetComponent<Button>().interactable = true;
        GetComponent<Transform>().Find("ClassCBT").GetComponent<Button>().interactable = true;
        GetComponent<Transform>().Find("ClassDBT").GetComponent<Button>().interactable = false;
    }



    /// <summary>
    /// PanelK is hidden here as well because it lies outside this object and would stay visible
    /// after this panel is turned off.
    /// </summary>
    void CloseBT()
    {
        GetComponent<Transform>().parent.Find("PanelK").gameObject.SetActive(false);
        this.gameObject.SetActive(false);
    }
}
