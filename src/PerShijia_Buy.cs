/*
 * Shows one offer for the entry whose index is this GameObject's name, priced by ShowID, and
 * applies it when the button is pressed. Start runs in order: it wires the button, sets the font,
 * computes Prices in InitData, and then InitShow displays that price. SellBT passes Prices to
 * FormulaData.ChangeCoins. It then writes this name as the new holder of the clicked shop,
 * NongZ_now slot or Kuang_now slot in Mainload and hides the panel two levels up.
 */
using UnityEngine;
using UnityEngine.UI;

public class PerShijia_Buy : MonoBehaviour
{
    public int ShowID;//0是商店，1寝庄，2矿
    int Prices;
    int SceneIndex;
	void Start ()
    {
        transform.Find("SellBT").GetComponent<Button>().onClick.AddListener(()=> { SellBT(); });
        initSize();
        InitData();
        InitShow();
	}
    void initSize()
    {
        if (Mainload.SetData[4] == 0)
        {
            transform.Find("Name").GetComponent<Text>().fontSize = 18;
        }
        else
        {
            transform.Find("Name").GetComponent<Text>().fontSize = 16;
        }
    }
    void InitData()
    {
        // SceneID must have at least two '|'-separated parts, and the second one is parsed; for
        // example, "M|3" gives 3. SceneIndex is used for the ShowID 2 price and by the shop and
        // Kuang branches of SellBT.
        SceneIndex = System.Int32.Parse(Mainload.SceneID.Split('|')[1]);
        // A ShowID outside 0 to 2 leaves Prices at 0 and makes SellBT change no slot.
        if (ShowID==0)
        {
            Prices = FormulaData.Price_SellShop(Mainload.BuildIndex_click, System.Int32.Parse(this.name));
        }
        else if(ShowID == 1)
        {
            Prices = FormulaData.Price_SellNongZ(Mainload.FengdiIndex_click, Mainload.DiXingIndex_click, System.Int32.Parse(this.name));
        }
        else if (ShowID == 2)
        {
            Prices = FormulaData.Price_SellKuang(SceneIndex,Mainload.DiXingIndex_click, System.Int32.Parse(this.name));
        }
    }
    void InitShow()
    {
        transform.Find("Name").GetComponent<Text>().text = FormulaData.GetShijiaName(System.Int32.Parse(this.name), false);
        transform.Find("Coins").Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[660][Mainload.SetData[4]];
        transform.Find("Coins").Find("Num").GetComponent<Text>().text = FormulaData.NumShow(Prices);
        transform.Find("SellBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[661][Mainload.SetData[4]];
    }
    void SellBT()
    {
        // Prices is passed to ChangeCoins before the branch is chosen, for every ShowID.
        FormulaData.ChangeCoins(Prices);
        if(ShowID == 0)
        {
            FormulaData.ShopAddSW_OtherShijia(System.Int32.Parse(this.name), System.Int32.Parse(Mainload.BuildInto_s[Mainload.BuildIndex_click][1]));
            // The clicked building's field 0 is recorded in ShopIDIsHaveChange, and its field 6
            // takes this name.
            Mainload.ShopIDIsHaveChange = Mainload.BuildInto_s[Mainload.BuildIndex_click][0];
            Mainload.BuildInto_s[Mainload.BuildIndex_click][6] = this.name;
            // Field 5 of the city's first row is a count stored as text. It is lowered by one (for
            // example, "4" becomes "3") before CityShopLiRunUpdate recomputes the city.
            Mainload.CityData_now[SceneIndex][0][5] = (System.Int32.Parse(Mainload.CityData_now[SceneIndex][0][5]) - 1).ToString();
            FormulaData.CityShopLiRunUpdate(SceneIndex);
            Mainload.isShopPanelOpen = false;
            transform.parent.parent.gameObject.SetActive(false);
        }
        else if(ShowID == 1)
        {
            int NowSceneIndex = Mainload.FengdiIndex_click;
            int NowDixingIndex = Mainload.DiXingIndex_click;
            Mainload.NongZ_now[NowSceneIndex][NowDixingIndex][0] = this.name;//修改农庄
            // Only the first entry equal to "fengdi|dixing" is removed, for example "2|5". The
            // break ends the loop, so any duplicate entry stays.
            for (int i = 0; i < Mainload.NongzHaveData.Count; i++)
            {
                if(Mainload.NongzHaveData[i] == NowSceneIndex.ToString()+"|"+ NowDixingIndex.ToString())
                {
                    Mainload.NongzHaveData.RemoveAt(i);
                    break;
                }
            }

            // This branch resets SceneID to "M|0". The other branches leave SceneID unchanged.
            Mainload.SceneID = "M|0";
            Mainload.isFNongZPanelOpen = false;
            transform.parent.parent.gameObject.SetActive(false);
        }
        else if(ShowID == 2)
        {
            Mainload.Kuang_now[SceneIndex][Mainload.DiXingIndex_click][0] = this.name;
            Mainload.isFKuangPanelOpen = false;
            transform.parent.parent.gameObject.SetActive(false);
        }
    }
}
