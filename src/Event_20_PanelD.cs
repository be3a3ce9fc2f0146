/*
 * Lets the player pick amounts of grain, vegetables and meat from the goods in Mainload.Prop_have
 * and commit them to a family event chosen by ShijiaEventID, either 21 or 34. Each time the panel
 * is enabled, the stock of the three goods is read and the chosen amounts reset to zero. The
 * amounts then change through typed input, the full-stock buttons, and held add/remove buttons
 * polled in FixedUpdate, and each path keeps them between 0 and the stock. On confirm the amounts
 * leave the store and are added to FamilyData[5]. Then the event is resolved: 21 closes the popup
 * and drops the current event, while 34 rolls for disaster relief and hands the total to PanelUV.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Event_20_PanelD : MonoBehaviour
{
    /// <summary>
    /// Chooses both the texts set in InitShow and the branch taken in SureBT. Only 21 and 34 are
    /// handled. It also selects the AllShiJiaEvent_Auto row whose column 0 is passed to
    /// FormulaData.FamilyLvSW.
    /// </summary>
    public int ShijiaEventID;                                      //大时间的ID
    /// <summary>
    /// Step used by every add and remove action, so each repeat of a held button moves an amount by
    /// 1000.
    /// </summary>
    private int PerAdd = 1000;                                     //每次更改的数量
    /// <summary>
    /// The stock fields are read from Mainload.Prop_have in OnEnableData and do not change while
    /// the panel is open. They are the upper bound for the matching give amounts.
    /// </summary>
    private int Liang_CunNum;                                      //粮仓粮食
    private int Cai_CunNum;                                        //菜仓菜
    private int Rou_CunNum;                                        //肉仓肉
    /// <summary>
    /// Every method that changes a give amount keeps it between 0 and the matching stock. SureBT
    /// subtracts these amounts from the store.
    /// </summary>
    private int Liang_Give;                                        //给的数量
    private int Cai_Give;                                          //给的数量
    private int Rou_Give;                                          //给的数量
    /// <summary>
    /// One counter shared by all six held buttons. It counts FixedUpdate steps between repeats and
    /// is set high when nothing is held.
    /// </summary>
    private int CD_Now;                                            //长按按钮时候的CD

    /// <summary>
    /// Start runs once, after the first OnEnable, so listeners and fixed texts are set only one
    /// time. Data and counts are refreshed on every activation.
    /// </summary>
    void Start()
    {
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(CloseBT);                                 //点击关闭
        transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(SureBT);                                   //点击确定
        transform.Find("Liang").Find("FullBT").GetComponent<Button>().onClick.AddListener(FullBT_L);                  //点击All
        transform.Find("Cai").Find("FullBT").GetComponent<Button>().onClick.AddListener(FullBT_C);                    //点击All
        transform.Find("Rou").Find("FullBT").GetComponent<Button>().onClick.AddListener(FullBT_R);                    //点击All
        InitShow();                                                                                                   //初始化显示
        InitSize();                                                                                                   //初始化大小位置
    }


    /// <summary>
    /// OnEnable runs on every activation; the data must be read before the display step that shows
    /// it.
    /// </summary>
    void OnEnable()
    {
        OnEnableData();                                                      //启动的时候初始化数据
        OnEnableShow();                                                      //启动的时候初始化显示
    }

    /// <summary>
    /// Polling at the fixed timestep ties the repeat rate of a held button to the physics step and
    /// Mainload.ButtonLongDownCD, not to the frame rate.
    /// </summary>
    void FixedUpdate()
    {
        AddRemoveBT();                                                       //增减数量的按钮长按显示
    }

    /// <summary>
    /// The language is picked by Mainload.SetData[4], which indexes the inner arrays of
    /// AllText.Text_UIA. For any ShijiaEventID other than 21 or 34, the tip and confirm texts are
    /// left as set in the scene.
    /// </summary>
    private void InitShow()
    {          //初始化显示
        if (ShijiaEventID == 21)
        {          //状态是家庭会议
            transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[528][Mainload.SetData[4]];                   //家庭会议的提示
            transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[34][Mainload.SetData[4]];                   //按钮是确定
        }
        else if (ShijiaEventID == 34)
        {   //状态是灾情赈灾
            transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[315][Mainload.SetData[4]];                   //赈灾的提示
            transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[401][Mainload.SetData[4]];                   //按钮是赈灾
        }
        transform.Find("Liang").Find("FullBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1224][Mainload.SetData[4]];     //转运Al
        transform.Find("Cai").Find("FullBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1224][Mainload.SetData[4]];     //转运Al
        transform.Find("Rou").Find("FullBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1224][Mainload.SetData[4]];     //转运Al
        transform.Find("Liang").Find("YTipB").GetComponent<Text>().text = AllText.Text_UIA[529][Mainload.SetData[4]];   //原始数据提示
        transform.Find("Cai").Find("YTipB").GetComponent<Text>().text = AllText.Text_UIA[529][Mainload.SetData[4]];   //原始数据提示
        transform.Find("Rou").Find("YTipB").GetComponent<Text>().text = AllText.Text_UIA[529][Mainload.SetData[4]];   //原始数据提示
    }

    /// <summary>
    /// Only the horizontal offset of the three amount fields depends on the language: 12 when
    /// SetData[4] is 0, and 27 for any other value.
    /// </summary>
    private void InitSize()
    {          //初始化大小位置
        if (Mainload.SetData[4] == 0)
        {          //中文
            transform.Find("Liang").Find("Num_YuanZhu").localPosition = new Vector3(12f, -15f, 0f);                    //数据文本本的位置
            transform.Find("Cai").Find("Num_YuanZhu").localPosition = new Vector3(12f, -15f, 0f);                      //数量文本本的位置
            transform.Find("Rou").Find("Num_YuanZhu").localPosition = new Vector3(12f, -15f, 0f);                      //数量文本本的位置
        }
        else
        {                                                         //其他语言
            transform.Find("Liang").Find("Num_YuanZhu").localPosition = new Vector3(27f, -15f, 0f);                    //数据文本本的位置
            transform.Find("Cai").Find("Num_YuanZhu").localPosition = new Vector3(27f, -15f, 0f);                      //数量文本本的位置
            transform.Find("Rou").Find("Num_YuanZhu").localPosition = new Vector3(27f, -15f, 0f);                      //数量文本本的位置
        }
    }

    /// <summary>
    /// Stock counts start at zero, so a good missing from Prop_have counts as none. Entries are
    /// matched by the id in column 0 and the count in column 1 is parsed; if an id appears twice,
    /// the later entry wins.
    /// </summary>
    private void OnEnableData()
    {             //启动的时候初始化数据
        Liang_Give = 0;                                     //涉及的数量
        Cai_Give = 0;                                       //涉及的数量
        Rou_Give = 0;                                       //涉及的数量
        Liang_CunNum = 0;                                   //粮仓的数量
        Cai_CunNum = 0;                                     //菜仓的数量
        Rou_CunNum = 0;                                     //肉仓的数量
        for (int i = 0; i < Mainload.Prop_have.Count; i++)
        {   //遍历仓库
            // Id "2" feeds the Liang fields, "3" the Cai fields and "4" the Rou fields. SureBT
            // uses the same ids when subtracting.
            if (Mainload.Prop_have[i][0] == "2")
            {          //是粮食
                Liang_CunNum = int.Parse(Mainload.Prop_have[i][1]);                                                                        //数量设置好
            }
            else if (Mainload.Prop_have[i][0] == "3")
            {   //是菜
                Cai_CunNum = int.Parse(Mainload.Prop_have[i][1]);                                                                          //数量设置好
            }
            else if (Mainload.Prop_have[i][0] == "4")
            {   //是肉
                Rou_CunNum = int.Parse(Mainload.Prop_have[i][1]);                                                                          //数量设置好
            }
        }
    }

    /// <summary>
    /// Each stock text takes template 458 with "@" replaced by FormulaData.NumShow of the count.
    /// SetTextWithoutNotify writes a field without raising its value-changed event.
    /// </summary>
    private void OnEnableShow()
    {              //启动的时候初始化显示
        transform.Find("Liang").Find("Num_KuCun").GetComponent<Text>().text = AllText.Text_UIA[458][Mainload.SetData[4]].Replace("@", FormulaData.NumShow(Liang_CunNum));     //现存数量
        transform.Find("Cai").Find("Num_KuCun").GetComponent<Text>().text = AllText.Text_UIA[458][Mainload.SetData[4]].Replace("@", FormulaData.NumShow(Cai_CunNum));       //现存数量
        transform.Find("Rou").Find("Num_KuCun").GetComponent<Text>().text = AllText.Text_UIA[458][Mainload.SetData[4]].Replace("@", FormulaData.NumShow(Rou_CunNum));       //现存数量
        transform.Find("Liang").Find("Num_YuanZhu").GetComponent<InputField>().SetTextWithoutNotify("0");     //涉及的数量初始化
        transform.Find("Liang").Find("Num_YuanZhu").GetComponent<InputField>().SetTextWithoutNotify("0");     //涉及的数量初始化
        transform.Find("Liang").Find("Num_YuanZhu").GetComponent<InputField>().SetTextWithoutNotify("0");     //涉及的数量初始化
        // These write the give amounts, just reset to 0 in OnEnableData, into their fields.
        Liang_GiveShow();                                                                                     //存粮数量显示
        Cai_GiveShow();                                                                                       //存粮数量显示
        Rou_GiveShow();                                                                                       //存粮数量显示
    }

    /// <summary>
    /// The else-if chain checks the buttons in a fixed order: grain reduce, grain add, vegetable
    /// reduce, vegetable add, meat reduce, meat add. If two are held, only the first one found
    /// acts. While a button stays held, CD_Now climbs by one per step; the action fires once CD_Now
    /// is no longer below Mainload.ButtonLongDownCD, and the counter restarts at 0. Example: with a
    /// CD of 5, the counter needs five increments from 0 to 5 and fires on the next step, so a held
    /// button repeats every sixth step.
    /// </summary>
    private void AddRemoveBT()
    {            //增减数量的按钮长按显示
        if (transform.Find("Liang").Find("Reduce_BT").GetComponent<ButtonLongDown>().isDownLong)
        {          //按钮下降状态
            if (CD_Now < Mainload.ButtonLongDownCD)
            {         //没到CD
                CD_Now += 1;                                     //未操作
            }
            else
            {                                               //到了CD
                CD_Now = 0;                                      //重置CD
                ReduceBT_L();                                    //粮食遍历
            }
        }
        else if (transform.Find("Liang").Find("Add_BT").GetComponent<ButtonLongDown>().isDownLong)
        {       //按钮下降状态
            if (CD_Now < Mainload.ButtonLongDownCD)
            {         //没到CD
                CD_Now += 1;                                     //未操作
            }
            else
            {                                               //到了CD
                CD_Now = 0;                                      //重置CD
                AddBT_L();                                       //粮食遍历
            }
        }
        else if (transform.Find("Cai").Find("Reduce_BT").GetComponent<ButtonLongDown>().isDownLong)
        {          //按钮下降状态
            if (CD_Now < Mainload.ButtonLongDownCD)
            {         //没到CD
                CD_Now += 1;                                     //未操作
            }
            else
            {                                               //到了CD
                CD_Now = 0;                                      //重置CD
                ReduceBT_C();                                    //菜遍历
            }
        }
        else if (transform.Find("Cai").Find("Add_BT").GetComponent<ButtonLongDown>().isDownLong)
        {       //按钮下降状态
            if (CD_Now < Mainload.ButtonLongDownCD)
            {         //没到CD
                CD_Now += 1;                                     //未操作
            }
            else
            {                                               //到了CD
                CD_Now = 0;                                      //重置CD
                AddBT_C();                                       //菜遍历
            }
        }
        else if (transform.Find("Rou").Find("Reduce_BT").GetComponent<ButtonLongDown>().isDownLong)
        {          //按钮下降状态
            if (CD_Now < Mainload.ButtonLongDownCD)
            {         //没到CD
                CD_Now += 1;                                     //未操作
            }
            else
            {                                               //到了CD
                CD_Now = 0;                                      //重置CD
                ReduceBT_R();                                    //肉遍历
            }
        }
        else if (transform.Find("Rou").Find("Add_BT").GetComponent<ButtonLongDown>().isDownLong)
        {       //按钮下降状态
            if (CD_Now < Mainload.ButtonLongDownCD)
            {         //没到CD
                CD_Now += 1;                                     //未操作
            }
            else
            {                                               //到了CD
                CD_Now = 0;                                      //重置CD
                AddBT_R();                                       //肉遍历
            }
        }
        else
        {                                                   //按钮不在下降状态
            // Setting the counter far above the threshold makes the first step of a new press fire
            // at once, as long as ButtonLongDownCD is below 10000.
            CD_Now = 10000;                                     //重置CD
        }
    }

    /// <summary>
    /// The three Show methods write the current give amount back into its field, so the text
    /// matches the clamped value.
    /// </summary>
    private void Liang_GiveShow()
    {          //存粮数量显示
        transform.Find("Liang").Find("Num_YuanZhu").GetComponent<InputField>().SetTextWithoutNotify(Liang_Give.ToString());      //存粮数量显示
    }

    private void Cai_GiveShow()
    {            //存菜数量显示
        transform.Find("Cai").Find("Num_YuanZhu").GetComponent<InputField>().SetTextWithoutNotify(Cai_Give.ToString());        //存菜数量显示
    }

    private void Rou_GiveShow()
    {            //存肉数量显示
        transform.Find("Rou").Find("Num_YuanZhu").GetComponent<InputField>().SetTextWithoutNotify(Rou_Give.ToString());        //存肉数量显示
    }

    /// <summary>
    /// Re-reads the grain field, parses it with FormulaData.InputNum and clamps the result. Empty
    /// or negative input gives 0, and a value at or above the stock gives the stock. Example: with
    /// stock 3000, typed 5000 is stored as 3000 and the field is rewritten to "3000"; typed 1200
    /// stays 1200.
    /// </summary>
    public void InputA()
    {    //输入结束执行--粮
        if (transform.Find("Liang").Find("Num_YuanZhu").GetComponent<InputField>().text != "")
        {          //输入不是空
            int inputValue = FormulaData.InputNum(transform.Find("Liang").Find("Num_YuanZhu").GetComponent<InputField>().text);
            if (inputValue >= 0)
            {   //输入在正值
                if (inputValue < Liang_CunNum)
                {            //输入小于实际仓库
                    Liang_Give = inputValue;                 //记录数量
                }
                else
                {                                                                           //输入大于实际仓库
                    Liang_Give = Liang_CunNum;                                                                                             //记录数量
                }
            }
            else
            {                                                                               //输入小于0
                Liang_Give = 0;                                                                                                            //记录数量
            }
        }
        else
        {                                                                                   //输入是空
            Liang_Give = 0;                                                                                                                //记录数量
        }
        // The write-back runs on every path, so the field never keeps text that differs from
        // Liang_Give.
        Liang_GiveShow();                                                                                                                  //存粮数量显示
    }

    /// <summary>
    /// Same clamping as InputA, applied to the vegetable field and Cai_CunNum.
    /// </summary>
    public void InputB()
    {    //输入结束执行--菜
        if (transform.Find("Cai").Find("Num_YuanZhu").GetComponent<InputField>().text != "")
        {          //输入不是空
            int inputValue = FormulaData.InputNum(transform.Find("Cai").Find("Num_YuanZhu").GetComponent<InputField>().text);
            if (inputValue >= 0)
            {   //输入在正值
                if (inputValue < Cai_CunNum)
                {            //输入小于实际仓库
                    Cai_Give = inputValue;                 //记录数量
                }
                else
                {                                                                           //输入大于实际仓库
                    Cai_Give = Cai_CunNum;                                                                                             //记录数量
                }
            }
            else
            {                                                                               //输入小于0
                Cai_Give = 0;                                                                                                            //记录数量
            }
        }
        else
        {                                                                                   //输入是空
            Cai_Give = 0;                                                                                                                //记录数量
        }
        Cai_GiveShow();                                                                                                                  //存菜数量显示
    }

    /// <summary>
    /// Same clamping as InputA, applied to the meat field and Rou_CunNum.
    /// </summary>
    public void InputC()
    {    //输入结束执行---肉
        if (transform.Find("Rou").Find("Num_YuanZhu").GetComponent<InputField>().text != "")
        {          //输入不是空
            int inputValue = FormulaData.InputNum(transform.Find("Rou").Find("Num_YuanZhu").GetComponent<InputField>().text);
            if (inputValue >= 0)
            {   //输入在正值
                if (inputValue < Rou_CunNum)
                {            //输入小于实际仓库
                    Rou_Give = inputValue;                 //记录数量
                }
                else
                {                                                                           //输入大于实际仓库
                    Rou_Give = Rou_CunNum;                                                                                             //记录数量
                }
            }
            else
            {                                                                               //输入小于0
                Rou_Give = 0;                                                                                                            //记录数量
            }
        }
        else
        {                                                                                   //输入是空
            Rou_Give = 0;                                                                                                                //记录数量
        }
        Rou_GiveShow();                                                                     //存肉数量显示
    }


    /// <summary>
    /// Lowers grain by PerAdd but not below 0: 500 becomes 0 rather than -500. At 0 nothing
    /// changes, and tip 4 is queued in Mainload.Tip_Show with type "1".
    /// </summary>
    private void ReduceBT_L()
    {       //点击减数量按钮
        if (Liang_Give > 0)
        {              //存粮数量大于0
            Liang_Give -= PerAdd;                                  //存粮数量-每次数量
            if (Liang_Give < 0)
            {         //存粮数量小于0
                Liang_Give = 0;                                        //修正为0
            }
            Liang_GiveShow();                                      //存粮数量显示
        }
        else
        {                                                       //存粮数量小于等于0
            Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[4][Mainload.SetData[4]] });    //量不足
        }
    }

    /// <summary>
    /// Raises grain by PerAdd while the result stays within stock; otherwise it jumps to the stock
    /// itself. Only when the amount is already at the stock does it queue tip 22. Example: with
    /// stock 2500 and amount 2000, the next add gives 2500 instead of 3000, and the add after that
    /// shows the tip.
    /// </summary>
    private void AddBT_L()
    {              //点击加数量按钮
        if (Liang_Give + PerAdd <= Liang_CunNum)
        {       //存粮数量小于仓库实际
            Liang_Give += PerAdd;                                  //存粮数量+每次数量
            Liang_GiveShow();                                      //存粮数量显示
        }
        else
        {                                                       //存粮数量大于等于仓库
            if (Liang_Give < Liang_CunNum)
            {      //存粮数量小于仓库
                Liang_Give = Liang_CunNum;                             //数量变成仓库
                Liang_GiveShow();                                  //存粮数量显示
            }
            else
            {                                                   //存粮数量大于等于仓库
                Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[22][Mainload.SetData[4]] });    //满仓了
            }
        }
    }

    /// <summary>
    /// Vegetable version of ReduceBT_L, with the same floor at 0 and tip 4.
    /// </summary>
    private void ReduceBT_C()
    {        //点击减数量按钮
        if (Cai_Give > 0)
        {              //存菜数量大于0
            Cai_Give -= PerAdd;                                    //存菜数量-每次数量
            if (Cai_Give < 0)
            {         //存菜数量小于0
                Cai_Give = 0;                                          //修正为0
            }
            Cai_GiveShow();                                        //存菜数量显示
        }
        else
        {                                                       //存菜数量小于等于0
            Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[4][Mainload.SetData[4]] });    //量不足
        }
    }

    /// <summary>
    /// Vegetable version of AddBT_L, capped at Cai_CunNum, with tip 22 once the amount is at stock.
    /// </summary>
    private void AddBT_C()
    {               //点击加数量按钮
        if (Cai_Give + PerAdd <= Cai_CunNum)
        {       //存菜数量小于仓库实际
            Cai_Give += PerAdd;                                    //存菜数量+每次数量
            Cai_GiveShow();                                        //存菜数量显示
        }
        else
        {                                                       //存菜数量大于等于仓库
            if (Cai_Give < Cai_CunNum)
            {      //存菜数量小于仓库
                Cai_Give = Cai_CunNum;                                 //数量变成仓库
                Cai_GiveShow();                                    //存菜数量显示
            }
            else
            {                                                   //存菜数量大于等于仓库
                Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[22][Mainload.SetData[4]] });    //满仓了
            }
        }
    }

    /// <summary>
    /// Meat version of ReduceBT_L, with the same floor at 0 and tip 4.
    /// </summary>
    private void ReduceBT_R()
    {        //点击减数量按钮
        if (Rou_Give > 0)
        {              //存肉数量大于0
            Rou_Give -= PerAdd;                                    //存肉数量-每次数量
            if (Rou_Give < 0)
            {         //存肉数量小于0
                Rou_Give = 0;                                          //修正为0
            }
            Rou_GiveShow();                                        //存肉数量显示
        }
        else
        {                                                       //存肉数量小于等于0
            Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[4][Mainload.SetData[4]] });    //量不足
        }
    }

    /// <summary>
    /// Meat version of AddBT_L, capped at Rou_CunNum, with tip 22 once the amount is at stock.
    /// </summary>
    private void AddBT_R()
    {               //点击加数量按钮
        if (Rou_Give + PerAdd <= Rou_CunNum)
        {       //存肉数量小于仓库实际
            Rou_Give += PerAdd;                                    //存肉数量+每次数量
            Rou_GiveShow();                                        //存肉数量显示
        }
        else
        {                                                       //存肉数量大于等于仓库
            if (Rou_Give < Rou_CunNum)
            {      //存肉数量小于仓库
                Rou_Give = Rou_CunNum;                                 //数量变成仓库
                Rou_GiveShow();                                    //存肉数量显示
            }
            else
            {                                                   //存肉数量大于等于仓库
                Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[22][Mainload.SetData[4]] });    //满仓了
            }
        }
    }


    /// <summary>
    /// Unless at least one amount is above zero, only a tip is queued. Otherwise the store is
    /// updated first, then the family value, then the event-specific outcome is read from the
    /// current event string Mainload.Event_now[0][1].
    /// </summary>
    private void SureBT()
    {                //确认存粮
        if (Liang_Give + Cai_Give + Rou_Give > 0)
        {             //选择了数量
            for (int i = 0; i < Mainload.Prop_have.Count; i++)
            {  //遍历仓里道具
                if (Mainload.Prop_have[i][0] == "2")
                {         //这个道具是粮食
                    Mainload.Prop_have[i][1] = (int.Parse(Mainload.Prop_have[i][1]) - Liang_Give).ToString();   //已有--
                }
                else if (Mainload.Prop_have[i][0] == "3")
                {    //这个道具是菜
                    Mainload.Prop_have[i][1] = (int.Parse(Mainload.Prop_have[i][1]) - Cai_Give).ToString();     //已有--
                }
                else if (Mainload.Prop_have[i][0] == "4")
                {    //这个道具是肉
                    Mainload.Prop_have[i][1] = (int.Parse(Mainload.Prop_have[i][1]) - Rou_Give).ToString();     //已有--
                }
                // This check runs for every entry, not only the three goods, so any entry whose
                // count is 0 or lower is removed. Stepping i back keeps the loop from skipping the
                // element that shifts into the removed slot.
                if (int.Parse(Mainload.Prop_have[i][1]) <= 0)
                {      //已有小于0
                    Mainload.Prop_have.RemoveAt(i);                        //去除
                    i -= 1;                                                //iv--
                }
            }
            // FamilyData[5] is stored as text, so it is parsed, increased by the total of the
            // three amounts, and written back.
            Mainload.FamilyData[5] = (int.Parse(Mainload.FamilyData[5]) + Liang_Give + Cai_Give + Rou_Give).ToString();     //家族加量
            // Runs for every confirmed event before the branch on the event id.
            FormulaData.FamilyLvSW(int.Parse(Mainload.AllShiJiaEvent_Auto[ShijiaEventID][0]));                //家族势威
            #region 一些数据
            // Field 1 of the event string, split on '|', holds three '@'-separated parts: two ids
            // and a key that FormulaData.Get_Memberindex turns into a member index. They are read
            // here, before the event can be removed from Event_now below.
            int ydistrictid = int.Parse(Mainload.Event_now[0][1].Split('|')[1].Split('@')[0]);                //区域ID
            int ycityid = int.Parse(Mainload.Event_now[0][1].Split('|')[1].Split('@')[1]);                    //城池ID
            int ymemberindex = FormulaData.Get_Memberindex(ydistrictid, ycityid, Mainload.Event_now[0][1].Split('|')[1].Split('@')[2]);   //成员Index
            #endregion
            // Event 21 ends here. The relax bonus is applied, the shared panel flag and the
            // backdrop are cleared, and the event is taken off the front of Event_now before the
            // popup and this panel are hidden.
            if (ShijiaEventID == 21)
            {                  //状态是家庭会议
                FormulaData.AddRelaxForLiangCaoShijiaEvent(ydistrictid, ycityid, ymemberindex, Liang_Give, Cai_Give, Rou_Give);     //增加全家放松
                Mainload.isShowPanel = false;                                                                                                          //没有展示面板
                transform.parent.parent.Find("Back").gameObject.SetActive(false);                                                                      //关闭底部面板
                Mainload.Event_now.RemoveAt(0);                                                                                                        //去掉当前时间
                transform.parent.gameObject.SetActive(false);                                                                                          //关闭弹窗板
                gameObject.SetActive(false);                                                                                                           //关闭显示
            }
            else if (ShijiaEventID == 34)
            {            //状态是灾情赈灾
                // Field 3 of the event string, split on '|' and then '@', gives at positions 1 and
                // 2 the two indexes used to find the stricken place in Mainload.CityData_now.
                int yvillageid = int.Parse(Mainload.Event_now[0][1].Split('|')[3].Split('@')[1]);                //区域ID
                int yxianid = int.Parse(Mainload.Event_now[0][1].Split('|')[3].Split('@')[2]);                    //城池ID
                // The draw from TrueRandom.GetRanom(100) is compared with the value
                // FormulaData.Rand_FangLiangForTianZai returns for the three amounts. The relief
                // succeeds only when the draw is below that value.
                if (TrueRandom.GetRanom(100) < FormulaData.Rand_FangLiangForTianZai(Liang_Give, Cai_Give, Rou_Give))
                {   //赈灾成功
                    // When the second id is -1, no entry is rewritten. Otherwise the entry sits at
                    // yxianid + 1, because slot 0 of each district list is the city itself; id 2
                    // selects slot 3.
                    if (yxianid != -1)
                    {              //不是灾在村庄
                        string[] yzai = Mainload.CityData_now[yvillageid][yxianid + 1][6].Split('|');                   //乡镇天灾属性
                        string xzai = "null";                                                                //乡镇天灾属性
                        for (int ik = 0; ik < yzai.Length; ik++)
                        {   //遍历天灾
                            // Keeps every '|' entry whose tag before '^' is not D~3, D~4, D~5 or D~6,
                            // and joins the kept entries back with '|'.
                            if (yzai[ik].Split('^')[0] != "D~3" && yzai[ik].Split('^')[0] != "D~4" && yzai[ik].Split('^')[0] != "D~5" && yzai[ik].Split('^')[0] != "D~6")
                            {   //不是天灾的
                                // The text "null" marks that nothing has been kept yet, and if
                                // every entry is filtered out, the field itself is set to "null".
                                // Example: "D~3^a|B^b" becomes "B^b", and "D~4^a" alone becomes
                                // "null".
                                if (xzai == "null")
                                {  //空的
                                    xzai = yzai[ik];                                                                   //复制
                                }
                                else
                                {                                                                   //不是空的
                                    xzai = xzai + "|" + yzai[ik];                                                       //添加
                                }
                            }
                        }
                        Mainload.CityData_now[yvillageid][yxianid + 1][6] = xzai;                                       //复制
                    }
                    // Success is queued with type "0" and failure with type "1". Both name the
                    // place through FormulaData.GetCityXianName with the same two ids.
                    Mainload.Tip_Show.Add(new List<string>() { "0", AllText.Text_TipShow[256][Mainload.SetData[4]].Replace("@", FormulaData.GetCityXianName(yvillageid, yxianid)) });   //消除灾情成功
                }
                else
                {                                                                               //赈灾失败
                    Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[257][Mainload.SetData[4]].Replace("@", FormulaData.GetCityXianName(yvillageid, yxianid)) });   //消除灾情失败
                }
                // These steps run whether the relief worked or not: the relax bonus, and a tip
                // showing the event value from AllShiJiaEvent_Auto with a "+" sign.
                FormulaData.AddRelaxForLiangCaoShijiaEvent(ydistrictid, ycityid, ymemberindex, Liang_Give, Cai_Give, Rou_Give);     //增加全家放松
                Mainload.Tip_Show.Add(new List<string>() { "0", AllText.Text_TipShow[230][Mainload.SetData[4]].Replace("@", "+" + Mainload.AllShiJiaEvent_Auto[ShijiaEventID][0]) });        //增加数值
                // Num_YuanZhu is set before PanelUV is activated. Unlike event 21, this branch
                // does not remove the current event from Event_now or hide the parent popup.
                transform.parent.Find("PanelUV").GetComponent<Event_20_PanelUV>().Num_YuanZhu = Liang_Give + Cai_Give + Rou_Give;  //装备数据
                transform.parent.Find("PanelUV").gameObject.SetActive(true);                                  //开启界面
                transform.parent.Find("PanelA").gameObject.SetActive(false);                                  //关闭界面
                gameObject.SetActive(false);                                                                  //关闭显示
            }
        }
        else
        {                                                                               //没有选择数量
            Mainload.Tip_Show.Add(new List<string>() { "1", AllText.Text_TipShow[16][Mainload.SetData[4]] });    //还没有选择
        }
    }

    /// <summary>
    /// Sets grain to the whole stock in one click, bypassing the PerAdd steps. No tip is shown,
    /// even when the stock is 0.
    /// </summary>
    private void FullBT_L()
    {                 //点击全部按钮
        Liang_Give = Liang_CunNum;                             //数量变成满值
        Liang_GiveShow();                                      //数量显示
    }

    private void FullBT_C()
    {                 //点击全部按钮
        Cai_Give = Cai_CunNum;                                 //数量变成满值
        Cai_GiveShow();                                        //数量显示
    }

    private void FullBT_R()
    {                 //点击全部按钮
        Rou_Give = Rou_CunNum;                                 //数量变成满值
        Rou_GiveShow();                                        //数量显示
    }

    /// <summary>
    /// Leaves every amount and the store untouched and hands control back to PanelA by showing its
    /// choice buttons. The event stays in Event_now.
    /// </summary>
    private void CloseBT()
    {                //点击关闭按钮
        transform.parent.Find("PanelA").GetComponent<Event_20_PanelA>().ShowSelectBT();                //展示按钮
        gameObject.SetActive(false);                       //关闭显示
    }
}
