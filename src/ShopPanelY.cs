/*
 * Shows the items listed for the current city in PropPrice_Now as a five-column icon grid and
 * returns the chosen id to the sibling PanelX. ClickBT writes PanelX's PropID_Create before
 * activating it, so PanelX's OnEnable already sees the new item, while closing switches back
 * without changing it.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
 
public class ShopPanelY : MonoBehaviour
{
  /// <summary>
  /// Index into PropPrice_Now, read from the second '|' part of SceneID on every enable.
  /// </summary>
  private int CityID;

  private void Start()
  {
    this.gameObject.transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(() => this.CloseBT());
    this.InitShow();
  }

  private void OnEnable()
  {
    this.OnEnableData();
    this.OnEnableShow();
  }

  private void InitShow() => this.gameObject.transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[852][Mainload.SetData[4]];

  private void OnEnableData() => this.CityID = int.Parse(Mainload.SceneID.Split('|')[1]);

  private void OnEnableShow()
  {
    // Clears previous icons; Destroy is deferred to the end of the frame, so indices stay valid
    // while looping.
    for (int index = 0; index < this.gameObject.transform.Find("AllProp").Find("Viewport").Find("Content").childCount; ++index)
      UnityEngine.Object.Destroy((UnityEngine.Object) this.gameObject.transform.Find("AllProp").Find("Viewport").Find("Content").GetChild(index).gameObject);
    // Height is 50 plus 70 per full row of five, so 12 items give 50 + 70 × 2 = 190.
    this.gameObject.transform.Find("AllProp").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, (float) (50 + 70 * Mathf.FloorToInt((float) Mainload.PropPrice_Now[this.CityID].Count / 5f)));
    for (int index = 0; index < Mainload.PropPrice_Now[this.CityID].Count; ++index)
    {
      // Each entry's first '|' part is the item id, used both to load the prefab and as the object
      // name.
      GameObject instance = UnityEngine.Object.Instantiate<GameObject>((GameObject) Resources.Load("AllProp/" + Mainload.PropPrice_Now[this.CityID][index].Split('|')[0]));
      ((UnityEngine.Object) instance).name = Mainload.PropPrice_Now[this.CityID][index].Split('|')[0];
      instance.transform.GetComponent<PerProp>().ShowId = 30;
      instance.transform.GetComponent<PerProp>().PriceInit = "1";
      instance.transform.Find("Num").GetComponent<Text>().text = " ";
      instance.transform.SetParent(this.gameObject.transform.Find("AllProp").Find("Viewport").Find("Content"));
      instance.transform.localScale = new Vector3(1f, 1f, 1f);
      // Index 7 lands in column 2, row 1, at (189, -110).
      instance.transform.localPosition = new Vector3((float) (45 + 72 * (index % 5)), (float) (-40 - 70 * Mathf.FloorToInt((float) index / 5f)), 0.0f);
    }
  }

  public void ClickBT(string PropID)
  {
    // The id is set before activation because SetActive(true) runs PanelX's OnEnable immediately.
    this.gameObject.transform.parent.Find("PanelX").GetComponent<ShopPanelX>().PropID_Create = PropID;
    this.gameObject.transform.parent.Find("PanelX").gameObject.SetActive(true);
    this.gameObject.SetActive(false);
  }

  private void CloseBT()
  {
    this.gameObject.transform.parent.Find("PanelX").gameObject.SetActive(true);
    this.gameObject.SetActive(false);
  }
}
