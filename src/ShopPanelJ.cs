/*
 * Runs a horse shop panel for the clicked building in the current scene, showing the building's
 * stock and the family's own horses in two three-column scrolling grids. On enable it regenerates
 * the stock through FormulaData.GetShopHorse only when the building's stored update time differs
 * from Mainload.Time_now[1], then reads the shop capacity. HorseShow rebuilds both grids from
 * Mainload.Horse_Shop_Temp and Mainload.Horse_Have. The public AddHorseToShop and AddHorseToKu
 * move one horse record between the two lists, shift building field 9 and city field 19 by the
 * horse's price, adjust Mainload.FamilyData[6] and redraw, relying on SceneIndex and the counts
 * set by the enable steps.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
   
public class ShopPanelJ : MonoBehaviour {

    int SceneIndex;

    int shop_horseNum_Now;
    int shop_horseNum_Max;
    /// <summary>
    /// Free shop slots, refreshed by each HorseShow call and checked by AddHorseToShop.
    /// </summary>
    int shop_horseNum_Last;//最大值除已有值

	// Use this for initialization
	void Start () {
        //关闭
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(() => { 
              CloseBT();
        });
	}
    void OnEnable()
    {
        OnEnableData();
        OnEnableShow();
    }
    void OnEnableData()
    {
        SceneIndex = int.Parse(Mainload.SceneID.Split(new char[] { '|' })[1]);
        //判断缓存区是否清空，是否初始化东西了,时间戳
        if (Mainload.ShopData_updateTime[SceneIndex][Mainload.BuildIndex_click] != Mainload.Time_now[1])
        {
            //更新时间
            Mainload.ShopData_updateTime[SceneIndex][Mainload.BuildIndex_click] = Mainload.Time_now[1];
            //生成数据
            Mainload.Horse_Shop_Temp[SceneIndex][Mainload.BuildIndex_click]=FormulaData.GetShopHorse(Mainload.BuildIndex_click);
        }
        //商店最多能装多少多少马
        shop_horseNum_Max = FormulaData.ShopNumCanHave(Mainload.BuildIndex_click);
    }
    void OnEnableShow()
    {

        HorseShow();
    }
    //马匹的显示
    void HorseShow()
    {
        //商店的属性
        shop_horseNum_Now = Mainload.Horse_Shop_Temp[SceneIndex][Mainload.BuildIndex_click].Count;
        // E.g. a capacity of 9 with 7 horses in stock leaves 2 free slots.
        shop_horseNum_Last = shop_horseNum_Max - shop_horseNum_Now;
        //文字提示
        transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[794][Mainload.SetData[4]].Replace("@", shop_horseNum_Now.ToString()).Replace("$",shop_horseNum_Max.ToString());
        // FamilyData[6] goes down by one for each horse bought and up by one for each horse sold,
        // and buying requires it to be above zero.
        transform.Find("TipB").GetComponent<Text>().text = AllText.Text_UIA[795][Mainload.SetData[4]].Replace("@",Mainload.FamilyData[6]);
        //先删除后增加 商店
        for (int i = 0; i < transform.Find("AllHorseShop").Find("Viewport").Find("Content").childCount; i++)
        {
            Destroy(transform.Find("AllHorseShop").Find("Viewport").Find("Content").GetChild(i).gameObject);
        }
        //仓库
        for (int i=0;i< transform.Find("AllHorseKu").Find("Viewport").Find("Content").childCount; i++)
        {
            Destroy(transform.Find("AllHorseKu").Find("Viewport").Find("Content").GetChild(i).gameObject);
        }
        //大小商店的
        transform.Find("AllHorseShop").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 80 + 110 * Mathf.CeilToInt(shop_horseNum_Now / 3f));
        transform.Find("AllHorseKu").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 80 + 110 * Mathf.CeilToInt(Mainload.Horse_Have.Count / 3f));

        //商店
        for (int i=0;i< Mainload.Horse_Shop_Temp[SceneIndex][Mainload.BuildIndex_click].Count;i++)
        {
            // The prefab path is "AllHorse/Icon/" plus field 0; the icon's name holds its list
            // index, and ShowID 0 marks shop-grid icons (owned ones get 1 below).
            GameObject horseIcon = GameObject.Instantiate((GameObject)Resources.Load("AllHorse/Icon/"+ Mainload.Horse_Shop_Temp[SceneIndex][Mainload.BuildIndex_click][i][0]));
            horseIcon.name = i.ToString();
            horseIcon.transform.GetComponent<PerHorseBT>().ShowID = 0;         
            horseIcon.transform.SetParent(transform.Find("AllHorseShop").Find("Viewport").Find("Content"));
            horseIcon.transform.localScale = new Vector3(1, 1, 1);
            // Column i%3 is placed at x 70, 190 or 310 and row floor(i/3) at y -60, -170 and so
            // on, e.g. i=4 lands at (190, -170).
            horseIcon.transform.localPosition = new Vector3(70 + 120 * (i % 3),-60 - 110 * Mathf.FloorToInt(i/3f),0);
        }
        //仓库
        for(int i=0;i< Mainload.Horse_Have.Count; i++)
        {
            GameObject horseIcon = GameObject.Instantiate((GameObject)Resources.Load("AllHorse/Icon/" + Mainload.Horse_Have[i][0]));
            horseIcon.name = i.ToString();
            horseIcon.transform.GetComponent<PerHorseBT>().ShowID = 1;
            horseIcon.transform.SetParent(transform.Find("AllHorseKu").Find("Viewport").Find("Content"));
            horseIcon.transform.localScale = new Vector3(1, 1, 1);
            horseIcon.transform.localPosition = new Vector3(70 + 120 * (i % 3), -60 - 110 * Mathf.FloorToInt(i / 3f), 0);
        }
    }
    //添加马匹到商店里面
    public void AddHorseToShop(int horseIndex)
    {
        // Uses the free-slot count from the last HorseShow, which runs again after every move.
        if(shop_horseNum_Last>0)
        {
            //添加数据
            Mainload.Horse_Shop_Temp[SceneIndex][Mainload.BuildIndex_click].Add(new List<string>(){
            Mainload.Horse_Have[horseIndex][0],
            Mainload.Horse_Have[horseIndex][1],
            Mainload.Horse_Have[horseIndex][2],
            Mainload.Horse_Have[horseIndex][3],
            Mainload.Horse_Have[horseIndex][4],
            Mainload.Horse_Have[horseIndex][5],
            Mainload.Horse_Have[horseIndex][6]});
            //缓存区添加成功
            Mainload.BuildInto_s[Mainload.BuildIndex_click][9] = (int.Parse(Mainload.BuildInto_s[Mainload.BuildIndex_click][9]) + FormulaData.GetHorsePrice(Mainload.Horse_Have[horseIndex])).ToString();
            Mainload.CityData_now[SceneIndex][0][19] = (int.Parse(Mainload.CityData_now[SceneIndex][0][19]) + FormulaData.GetHorsePrice(Mainload.Horse_Have[horseIndex])).ToString();
            //删除家庭列表
            Mainload.Horse_Have.RemoveAt(horseIndex);
            Mainload.FamilyData[6]=(int.Parse(Mainload.FamilyData[6])+1).ToString();
            //刷新
            HorseShow();
            //给电脑设置的东西
            Mainload.HorseData_Enter="null";

            //提示文字
            List<List<string>> Message_new=Mainload.Tip_Show;
            List<string>Message=new List<string>();
            Message.Add("0");
            // The price in the tip is read from the last shop entry, which is the horse just
            // added.
            Message.Add(AllText.Text_TipShow[157][Mainload.SetData[4]].Replace("@",FormulaData.GetHorsePrice(Mainload.Horse_Shop_Temp[SceneIndex][Mainload.BuildIndex_click][Mainload.Horse_Shop_Temp[SceneIndex][Mainload.BuildIndex_click].Count-1]).ToString()));
            Message_new.Add(Message);
        }
        //商店满了
        else
        {
            List<List<string>> Message_new=Mainload.Tip_Show;
            List<string>Message=new List<string>();
            Message.Add("1");
            Message.Add(AllText.Text_TipShow[164][Mainload.SetData[4]]);
            Message_new.Add(Message);
        }
    }
    //添加马匹到库存里面
    public void AddHorseToKu(int horseIndex)
    {
        //①钱是否足够(缓存区的钱，加上未支付的钱,120%动态收益)
        if(int.Parse(Mainload.BuildInto_s[Mainload.BuildIndex_click][9])+FormulaData.GetShopLiRun(SceneIndex,Mainload.BuildIndex_click)*12>=FormulaData.GetHorsePrice(Mainload.Horse_Shop_Temp[SceneIndex][Mainload.BuildIndex_click][horseIndex]))    
        {
            //②空间是否足够
            if(int.Parse(Mainload.FamilyData[6])>0)
            {
                 //添加数据
                Mainload.Horse_Have.Add(new List<string>(){
                Mainload.Horse_Shop_Temp[SceneIndex][Mainload.BuildIndex_click][horseIndex][0],
                Mainload.Horse_Shop_Temp[SceneIndex][Mainload.BuildIndex_click][horseIndex][1],
                Mainload.Horse_Shop_Temp[SceneIndex][Mainload.BuildIndex_click][horseIndex][2],
                Mainload.Horse_Shop_Temp[SceneIndex][Mainload.BuildIndex_click][horseIndex][3],
                Mainload.Horse_Shop_Temp[SceneIndex][Mainload.BuildIndex_click][horseIndex][4],
                Mainload.Horse_Shop_Temp[SceneIndex][Mainload.BuildIndex_click][horseIndex][5],
                Mainload.Horse_Shop_Temp[SceneIndex][Mainload.BuildIndex_click][horseIndex][6]});
                Mainload.FamilyData[6] = (int.Parse(Mainload.FamilyData[6]) - 1).ToString();
                //缓存区添加成功
                Mainload.BuildInto_s[Mainload.BuildIndex_click][9] = (int.Parse(Mainload.BuildInto_s[Mainload.BuildIndex_click][9]) - FormulaData.GetHorsePrice(Mainload.Horse_Shop_Temp[SceneIndex][Mainload.BuildIndex_click][horseIndex])).ToString();
                Mainload.CityData_now[SceneIndex][0][19] = (int.Parse(Mainload.CityData_now[SceneIndex][0][19]) - FormulaData.GetHorsePrice(Mainload.Horse_Shop_Temp[SceneIndex][Mainload.BuildIndex_click][horseIndex])).ToString();
                //删除商店列表
                Mainload.Horse_Shop_Temp[SceneIndex][Mainload.BuildIndex_click].RemoveAt(horseIndex);
                //刷新
                HorseShow();
                //给电脑设置的东西
                Mainload.HorseData_Enter="null";
                //提示文字
                List<List<string>> Message_new=Mainload.Tip_Show;
                List<string>Message=new List<string>();
                Message.Add("1");
                // The price in the tip is read from the last owned horse, which is the one just
                // bought.
                Message.Add(AllText.Text_TipShow[159][Mainload.SetData[4]].Replace("@",FormulaData.GetHorsePrice(Mainload.Horse_Have[Mainload.Horse_Have.Count-1]).ToString()));
                Message_new.Add(Message);
            }
            //缺地方了
            else
            {
                List<List<string>> Message_new=Mainload.Tip_Show;
                List<string>Message=new List<string>();
                Message.Add("1");
                Message.Add(AllText.Text_TipShow[165][Mainload.SetData[4]]);
                Message_new.Add(Message);
            }
        }
        //缺钱了
        else
        {
            List<List<string>> Message_new=Mainload.Tip_Show;
            List<string>Message=new List<string>();
            Message.Add("1");
            Message.Add(AllText.Text_TipShow[245][Mainload.SetData[4]]);
            Message_new.Add(Message);
        }
    }
    
    //关闭界面
    void CloseBT()
    {
        // Closing only hides the panel; the stock and its timestamp remain, so reopening before
        // Time_now[1] changes shows the same stock.
        gameObject.SetActive(false);
    }
}
