using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Main page of the estate management screen for Fudi_now[scene index]: the estate's name (column 1)
/// and the buttons to the screen's dialogs. ChangeFudiNamePanel calls UpdateNameShow after a
/// rename.
/// </summary>
public class ManageFudiPanelA : MonoBehaviour
{
    void Start()
    {
        transform.Find("NameBT").GetComponent<Button>().onClick.AddListener(NameBT);
        transform.Find("ReLuBT").GetComponent<Button>().onClick.AddListener(ReLuBT);
        transform.Find("UpBuildBT").GetComponent<Button>().onClick.AddListener(delegate { OpenPanel("UpBuildPanel"); });
        transform.Find("DelBuildBT").GetComponent<Button>().onClick.AddListener(DelBuildBT);
        transform.Find("FastZhaoPuBT").GetComponent<Button>().onClick.AddListener(delegate { OpenPanel("FastZhaoPuPanel"); });
        transform.Find("FastSanPuBT").GetComponent<Button>().onClick.AddListener(delegate { OpenPanel("FastSanPuPanel"); });
        transform.Find("FastAnPaiPuBT").GetComponent<Button>().onClick.AddListener(delegate { OpenPanel("FastAnPaiPuPanel"); });
        transform.Find("FastUpYueLiBT").GetComponent<Button>().onClick.AddListener(delegate { OpenPanel("FastUpYueLiPanel"); });
    }

    void OnEnable()
    {
        UpdateNameShow();
    }

    public void UpdateNameShow()
    {
        int SceneIndex = int.Parse(Mainload.SceneID.Split('|')[1]);
        transform.Find("Name").GetComponent<Text>().text = Mainload.Fudi_now[SceneIndex][1];
    }

    void NameBT()
    {
        transform.parent.Find("ChangeFudiNamePanel").gameObject.SetActive(true);
    }

    void ReLuBT()
    {
        transform.parent.Find("ReLuPanel").gameObject.SetActive(true);
    }

    /// <summary>
    /// The estate-wide demolish asks first: PanelC's SureBT opens DelBuildPanel.
    /// </summary>
    void DelBuildBT()
    {
        transform.parent.Find("PanelC").gameObject.SetActive(true);
    }

    /// <summary>
    /// The fast dialogs and the estate-wide upgrade bring this page back when they close.
    /// </summary>
    void OpenPanel(string PanelName)
    {
        transform.parent.Find(PanelName).gameObject.SetActive(true);
        gameObject.SetActive(false);
    }
}
