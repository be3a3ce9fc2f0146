using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

// Token: 0x0200001B RID: 27
public class KingCityDataPanelW : MonoBehaviour
{
	// Token: 0x04000072 RID: 114
	public int ShowID;

	// Token: 0x04000073 RID: 115
	private GameObject PerShijiaBTA;

	// Token: 0x06000120 RID: 288 RVA: 0x00016391 File Offset: 0x00014591
	private void Awake()
	{
		PerShijiaBTA = (GameObject)Resources.Load("PerShijiaBT");
	}

	// Token: 0x06000121 RID: 289 RVA: 0x000163A7 File Offset: 0x000145A7
	private void Start()
	{
		transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(new UnityAction(CloseBT));
	}

	// Token: 0x06000122 RID: 290 RVA: 0x000163E1 File Offset: 0x000145E1
	private void OnEnable()
	{
		OnEnableShow();
	}

	// Token: 0x06000123 RID: 291 RVA: 0x000163EC File Offset: 0x000145EC
	private void OnEnableShow()
	{
		if (ShowID == 0)
		{
			transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[1684][Mainload.SetData[4]];
		}
		else
		{
			transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[1685][Mainload.SetData[4]];
		}
		for (int i = 0; i < transform.Find("AllSelect").Find("Viewport").Find("Content").childCount; i++)
		{
			// Destroy is deferred to the end of the frame, so childCount does not shrink during
			// this loop.
			Destroy(transform.Find("AllSelect").Find("Viewport").Find("Content").GetChild(i).gameObject);
		}
		int rowCount = 0;
		for (int j = 0; j < Mainload.ShiJia_Now.Count; j++)
		{
			// Only families whose field 0 is "0" are listed.
			if (Mainload.ShiJia_Now[j][0] == "0")
			{
				GameObject shijiaRow = Instantiate(PerShijiaBTA);
				if (ShowID == 0)
				{
					shijiaRow.transform.GetComponent<PerShijiaBT>().ShowID = 6;
				}
				else
				{
					shijiaRow.transform.GetComponent<PerShijiaBT>().ShowID = 7;
				}
				// The name carries the ShiJia_Now index j, which can differ from the row position
				// rowCount.
				shijiaRow.gameObject.name = j.ToString();
				shijiaRow.transform.SetParent(transform.Find("AllSelect").Find("Viewport").Find("Content"));
				shijiaRow.transform.localScale = new Vector3(1f, 1f, 1f);
				// Rows are 50 apart starting at -30. For example, three rows sit at -30, -80 and
				// -130, and the content height becomes 200.
				shijiaRow.transform.localPosition = new Vector3(0f, -30 - 50 * rowCount, 0f);
				rowCount++;
			}
		}
		transform.Find("AllSelect").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 50 + 50 * rowCount);
	}

	// Token: 0x06000124 RID: 292 RVA: 0x000165F0 File Offset: 0x000147F0
	public void Shijia_Select(int ShijiaIndex)
	{
		if (ShowID == 0)
		{
			// ShowID must be set before activation because PanelU's OnEnable reads it immediately.
			// Here 0 maps to PanelU's 1 and 1 maps to 2. Any other value does nothing.
			transform.parent.Find("PanelU").GetComponent<KingCityDataPanelU>().ShowID = 1;
			transform.parent.Find("PanelU").GetComponent<KingCityDataPanelU>().ShijiaIndex_BingBu = ShijiaIndex;
			transform.parent.Find("PanelU").gameObject.SetActive(true);
			gameObject.SetActive(false);
			return;
		}
		if (ShowID == 1)
		{
			transform.parent.Find("PanelU").GetComponent<KingCityDataPanelU>().ShowID = 2;
			transform.parent.Find("PanelU").GetComponent<KingCityDataPanelU>().ShijiaIndex_BingBu = ShijiaIndex;
			transform.parent.Find("PanelU").gameObject.SetActive(true);
			gameObject.SetActive(false);
		}
	}

	// Token: 0x06000125 RID: 293 RVA: 0x000166D6 File Offset: 0x000148D6
	private void CloseBT()
	{
		transform.parent.Find("PanelV").gameObject.SetActive(true);
		gameObject.SetActive(false);
	}
}
