using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The new clan: its name, and its start (region and county) chosen in the sibling SelectCityUI,
/// which writes it to FamilyData[0] and comes back here. Starting saves the new game in the slot
/// now chosen, so that the main scene loads it, and shows the loading screen.
/// </summary>
public class InitGameUI : MonoBehaviour
{
    void Start()
    {
        transform.Find("SelectCityBT").GetComponent<Button>().onClick.AddListener(SelectCityBT);
        transform.Find("StartBT").GetComponent<Button>().onClick.AddListener(StartBT);
    }

    private void OnEnable()
    {
        OnEnableShow();
    }

    void OnEnableShow()
    {
        // FamilyData[0] is "city|county"; the city's text row is "city~county|county|…".
        string[] start = Mainload.FamilyData[0].Split(Mainload.fengeB);
        string[] City = AllText.Text_City[int.Parse(start[0])][Mainload.SetData[4]].Split(Mainload.fengeAA);
        transform.Find("SelectCityBT/Text").GetComponent<Text>().text = City[0] + " " + City[1].Split(Mainload.fengeB)[int.Parse(start[1])];
        transform.Find("Name").GetComponent<InputField>().text = Mainload.FamilyData[1];
    }

    void SelectCityBT()
    {
        transform.parent.Find("SelectCityUI").gameObject.SetActive(true);
        gameObject.SetActive(false);
    }

    void StartBT()
    {
        Mainload.FamilyData[1] = transform.Find("Name").GetComponent<InputField>().text;
        // The estate lies where the clan starts.
        Mainload.Fudi_now[0][0] = Mainload.FamilyData[0];
        // Its mark on the map, queued as an estate gained is (GetFudiPanelB).
        Mainload.NewCreateShijia.Add(Mainload.FamilyData[0] + "|-1");
        SaveData.GameDataKeep(true);
        transform.parent.Find("LoadPanel").gameObject.SetActive(true);
        gameObject.SetActive(false);
    }
}
