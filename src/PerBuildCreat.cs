using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// One building of the build bar. The name is the building's row in AllBuilddata. ShowID is the
/// group kind BuildPanelA gives the unlocked entries (0 estate and farm, 1 "C", 2 "S0", 3 "H");
/// entries the family rank does not reach yet stay locked. Hovering shows the building's info
/// panel; a click on an unlocked entry picks the building and enters build mode, as the build
/// panel's own build button does.
/// </summary>
public class PerBuildCreat : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{
    public int ShowID;

    void Start()
    {
        transform.GetComponent<Button>().onClick.AddListener(ClickBT);
        // Locked when the family rank is below column 4 of the building's row.
        bool isLock = int.Parse(Mainload.FamilyData[2]) < int.Parse(Mainload.AllBuilddata[int.Parse(name)][4]);
        transform.Find("Lock").gameObject.SetActive(isLock);
        transform.GetComponent<Button>().interactable = !isLock;
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        Mainload.BuildClassID_Enter = int.Parse(name);
        Mainload.BuildInfoPanelPosi = transform.position;
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        Mainload.BuildClassID_Enter = -1;
    }

    void ClickBT()
    {
        Mainload.BuildID_Creatselect = name;
        // The group the list shows (BuildPanelA) is the one the building is paid and placed for.
        Mainload.BuildLanID_now = Mainload.BuildLanID_now_temp;
        Mainload.BuildCityClass = Mainload.BuildCityClass_temp;
        GetComponentInParent<BuildPanel>().BuildModeBT();
    }
}
