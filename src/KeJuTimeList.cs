/*
 * Fills a Unity Dropdown with a header plus up to eight entries, each pairing a name from
 * AllText.Text_All_KeJu with a year and a month. Start sets the control's width once. Update calls
 * OptionsShow every frame, but the list is rebuilt only when Mainload.Time_now[0] or
 * Mainload.ZhengLing_Now[0] differs from the values cached at the last rebuild. ZhengLing_Now[0]
 * holds '|'-separated flags that decide which group of four entries is shown. Mainload.SetData[4]
 * selects the column read from every AllText table.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Expects to sit on an object that has both a RectTransform and a Dropdown component, because each
/// method fetches them from its own transform.
/// </summary>
public class KeJuTimeList : MonoBehaviour
{
    /// <summary>
    /// ZhengLing_Now[0] as seen at the last rebuild; together with YearUpdate_last it detects when
    /// the options must be rebuilt.
    /// </summary>
    string ZhengLingKeJuLast;

    /// <summary>
    /// Year shown for entries 0 and 4: the current year, raised to 2 when the current year is 1 or
    /// lower.
    /// </summary>
    int TongShiTime;
    /// <summary>
    /// Years to add to the current year to reach the next multiple of 3, counting the current year
    /// itself; used for entries 1 and 5.
    /// </summary>
    int YearInitA;
    /// <summary>
    /// Years to add to reach the next year whose value minus one is a multiple of 3, forced to 3
    /// when the current year is 1 or lower; used for entries 2, 3, 6 and 7.
    /// </summary>
    int YearInitB;
    int YearUpdate_last;
    /// <summary>
    /// Eight formatted year-and-month strings, indexed to match rows 0 to 7 of All_KeJuData and
    /// Text_All_KeJu.
    /// </summary>
    List<string> TimeShow;

    void Start()
    {
        // Neither sentinel is likely to match live data, so the first OptionsShow call rebuilds
        // the list unless the year is -1 and the flag string is literally "null".
        ZhengLingKeJuLast = "null";
        YearUpdate_last = -1;
        initSize();
    }

    void Update()
    {
        OptionsShow();
    }

    private void initSize()
    {
        // A SetData[4] value of 0 gives a width of 230; any other value gives 390. The height is
        // kept.
        if (Mainload.SetData[4] == 0)
        {
            transform.GetComponent<RectTransform>().sizeDelta = new Vector2(230, transform.GetComponent<RectTransform>().sizeDelta.y);
        }
        else
        {
            transform.GetComponent<RectTransform>().sizeDelta = new Vector2(390, transform.GetComponent<RectTransform>().sizeDelta.y);
        }
    }

    private void OptionsShow()
    {
        // Rebuilding only on change avoids recreating every option each frame. The cache is
        // updated before the rebuild, so if the rebuild throws, it is not retried until a value
        // changes again.
        if (YearUpdate_last != Mainload.Time_now[0] || ZhengLingKeJuLast != Mainload.ZhengLing_Now[0])
        {
            YearUpdate_last = Mainload.Time_now[0];
            ZhengLingKeJuLast = Mainload.ZhengLing_Now[0];

            if (Mainload.Time_now[0] <= 1)
            {
                TongShiTime = 2;
            }
            else
            {
                TongShiTime = Mainload.Time_now[0];
            }

            // Example: year 7 gives 7 % 3 = 1, so the offset is 3 - 1 = 2 and the year shown is 9.
            // Year 9 gives 0 and shows 9 itself.
            YearInitA = Mainload.Time_now[0] % 3;
            if (YearInitA != 0) { YearInitA = 3 - YearInitA; }

            // Example: year 8 gives 7 % 3 = 1, so the offset is 2 and the year shown is 10. Year 7
            // gives 6 % 3 = 0 and shows 7.
            YearInitB = (Mainload.Time_now[0] - 1) % 3;
            if (YearInitB != 0) { YearInitB = 3 - YearInitB; }
            // Year 1 would give an offset of 0; the override makes it 4. Year 0 would otherwise
            // give 3 - (-1) = 4, because C# % keeps the sign; the override makes it 3.
            if (Mainload.Time_now[0] <= 1) { YearInitB = 3; }

            // Template 1459 has "@" replaced by the year and "$" by a month name. The month index
            // is the integer after the first '|' in column 4 of each All_KeJuData row. All eight
            // rows are parsed even when their group is hidden, so a missing or non-numeric field
            // throws here.
            TimeShow = new List<string> { AllText.Text_UIA[1459][Mainload.SetData[4]].Replace("@", TongShiTime.ToString()).Replace("$", AllText.Text_Months[int.Parse(Mainload.All_KeJuData[0][4].Split('|')[1])][Mainload.SetData[4]])
                                        ,AllText.Text_UIA[1459][Mainload.SetData[4]].Replace("@", (Mainload.Time_now[0] + YearInitA).ToString()).Replace("$", AllText.Text_Months[int.Parse(Mainload.All_KeJuData[1][4].Split('|')[1])][Mainload.SetData[4]])
                                        ,AllText.Text_UIA[1459][Mainload.SetData[4]].Replace("@", (Mainload.Time_now[0] + YearInitB).ToString()).Replace("$", AllText.Text_Months[int.Parse(Mainload.All_KeJuData[2][4].Split('|')[1])][Mainload.SetData[4]])
                                        ,AllText.Text_UIA[1459][Mainload.SetData[4]].Replace("@", (Mainload.Time_now[0] + YearInitB).ToString()).Replace("$", AllText.Text_Months[int.Parse(Mainload.All_KeJuData[3][4].Split('|')[1])][Mainload.SetData[4]])
                                        ,AllText.Text_UIA[1459][Mainload.SetData[4]].Replace("@", TongShiTime.ToString()).Replace("$", AllText.Text_Months[int.Parse(Mainload.All_KeJuData[4][4].Split('|')[1])][Mainload.SetData[4]])
                                        ,AllText.Text_UIA[1459][Mainload.SetData[4]].Replace("@", (Mainload.Time_now[0] + YearInitA).ToString()).Replace("$", AllText.Text_Months[int.Parse(Mainload.All_KeJuData[5][4].Split('|')[1])][Mainload.SetData[4]])
                                        ,AllText.Text_UIA[1459][Mainload.SetData[4]].Replace("@", (Mainload.Time_now[0] + YearInitB).ToString()).Replace("$", AllText.Text_Months[int.Parse(Mainload.All_KeJuData[6][4].Split('|')[1])][Mainload.SetData[4]])
                                        ,AllText.Text_UIA[1459][Mainload.SetData[4]].Replace("@", (Mainload.Time_now[0] + YearInitB).ToString()).Replace("$", AllText.Text_Months[int.Parse(Mainload.All_KeJuData[7][4].Split('|')[1])][Mainload.SetData[4]])
            };
            
            // Assigning a fresh list drops the old entries. The Add calls below then append to the
            // list that the options getter returns.
            transform.GetComponent<Dropdown>().options = new List<Dropdown.OptionData>();

            Dropdown.OptionData OptionsList = new Dropdown.OptionData();
            // The header from template 1458 is always option 0, so entries start at index 1.
            OptionsList.text = AllText.Text_UIA[1458][Mainload.SetData[4]];
            transform.GetComponent<Dropdown>().options.Add(OptionsList);
           
            // The first '|' field set to "1" enables entries 0 to 3. The second field enables
            // entries 4 to 7. Both, one or neither group may appear.
            if (Mainload.ZhengLing_Now[0].Split('|')[0] == "1")
            {
                Dropdown.OptionData OptionsList3 = new Dropdown.OptionData();
                OptionsList3.text = AllText.Text_All_KeJu[0][Mainload.SetData[4]].Split('|')[0] + ": " + TimeShow[0]; 
                transform.GetComponent<Dropdown>().options.Add(OptionsList3);

                Dropdown.OptionData OptionsList4 = new Dropdown.OptionData();
                OptionsList4.text = AllText.Text_All_KeJu[1][Mainload.SetData[4]].Split('|')[0] + ": " + TimeShow[1]; 
                transform.GetComponent<Dropdown>().options.Add(OptionsList4);

                Dropdown.OptionData OptionsList5 = new Dropdown.OptionData();
                OptionsList5.text = AllText.Text_All_KeJu[2][Mainload.SetData[4]].Split('|')[0] + ": " + TimeShow[2]; 
                transform.GetComponent<Dropdown>().options.Add(OptionsList5);

                Dropdown.OptionData OptionsList6 = new Dropdown.OptionData();
                OptionsList6.text = AllText.Text_All_KeJu[3][Mainload.SetData[4]].Split('|')[0] + ": " + TimeShow[3]; 
                transform.GetComponent<Dropdown>().options.Add(OptionsList6);
            }

            if (Mainload.ZhengLing_Now[0].Split('|')[1] == "1")
            {
                Dropdown.OptionData OptionsList7 = new Dropdown.OptionData();
                OptionsList7.text = AllText.Text_All_KeJu[4][Mainload.SetData[4]].Split('|')[0] + ": " + TimeShow[4]; 
                transform.GetComponent<Dropdown>().options.Add(OptionsList7);

                Dropdown.OptionData OptionsList8 = new Dropdown.OptionData();
                OptionsList8.text = AllText.Text_All_KeJu[5][Mainload.SetData[4]].Split('|')[0] + ": " + TimeShow[5]; 
                transform.GetComponent<Dropdown>().options.Add(OptionsList8);

                Dropdown.OptionData OptionsList9 = new Dropdown.OptionData();
                OptionsList9.text = AllText.Text_All_KeJu[6][Mainload.SetData[4]].Split('|')[0] + ": " + TimeShow[6]; 
                transform.GetComponent<Dropdown>().options.Add(OptionsList9);

                Dropdown.OptionData OptionsList10 = new Dropdown.OptionData();
                OptionsList10.text = AllText.Text_All_KeJu[7][Mainload.SetData[4]].Split('|')[0] + ": " + TimeShow[7]; 
                transform.GetComponent<Dropdown>().options.Add(OptionsList10);
            }

            // Updates the caption for the current value, since the option texts under it may have
            // changed.
            transform.GetComponent<Dropdown>().RefreshShownValue();
            // When the object has four or more children, the list is hidden and then reopened
            // after 0.05 seconds through ShowUpdate, so a list that is already open is rebuilt
            // from the new options.
            if (transform.childCount >= 4)
            {
                transform.GetComponent<Dropdown>().Hide();
                Invoke("ShowUpdate", 0.05f);
            }
        }
    }

    /// <summary>
    /// Called by name through Invoke, so renaming it breaks the delayed reopen.
    /// </summary>
    private void ShowUpdate()
    {
        transform.GetComponent<Dropdown>().Show();
    }

}
