/*
 * Shows one member in the family tree and highlights them when the tree's name search matches.
 * ShowID is public, so it must be set before Start. Start spawns a PerMemberBT under "Show" with
 * this object's name and ShowID. It then reads the display name from Member_now, Member_qu,
 * Member_King or Member_King_qu, chosen by ShowID. The second '|' part of the name gives the row.
 * Update checks _Name against the search every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class PerMemberZuPu : MonoBehaviour
{
    public int ShowID;
    GameObject PerMemberA;
    /// <summary>
    /// If ShowID matches none of the four cases, this default is what the label shows.
    /// </summary>
    string _Name = "null";

    void Start()
    {
        PerMemberA = (GameObject)Resources.Load("PerMemberBT");
        InitShow();
    }
    void Update()
    {
        // The tree's name search (Mainload.MemberName_SouSuo, "null" for none) marks the members
        // whose name holds it.
        bool found = Mainload.MemberName_SouSuo != "null" && _Name.Contains(Mainload.MemberName_SouSuo);
        // Checking activeSelf first means SetActive is called only when the match changes.
        if (transform.Find("SouSuo").gameObject.activeSelf != found)
        {
            transform.Find("SouSuo").gameObject.SetActive(found);
        }
    }
    void InitShow()
    {
        GameObject _PerMemberA = Instantiate(PerMemberA);
        _PerMemberA.name = name;
        // The spawned button gets the same '|' name, so it sees the same row index.
        _PerMemberA.transform.GetComponent<PerMemberBT>().ShowId = ShowID;
        _PerMemberA.transform.SetParent(transform.Find("Show"));
        _PerMemberA.transform.localScale = new Vector3(1f, 1f, 1f);
        _PerMemberA.transform.localPosition = new Vector3(0f, 0f, 0f);

        //获得姓名
        if (ShowID == 8)
        {
            //普通人
            _Name = Mainload.Member_now[int.Parse(name.Split('|')[1])][4].Split('|')[0];
        }
        else if (ShowID == 23)
        {
            //历史人物
            _Name = Mainload.Member_qu[int.Parse(name.Split('|')[1])][2].Split('|')[0];
        }
        else if (ShowID == 159)
        {
            //皇室
            _Name = Mainload.Member_King[int.Parse(name.Split('|')[1])][2].Split('|')[0];
        }
        else if (ShowID == 160)
        {
            //历史皇室人物
            _Name = Mainload.Member_King_qu[int.Parse(name.Split('|')[1])][2].Split('|')[0];
        }

        transform.Find("NameShow").Find("Text").GetComponent<Text>().text = _Name;

        // The font is 17 when SetData[4] is 0, and 14 for any other value.
        if (Mainload.SetData[4] == 0)
        {
            transform.Find("NameShow").Find("Text").GetComponent<Text>().fontSize = 17;
        }
        else
        {
            transform.Find("NameShow").Find("Text").GetComponent<Text>().fontSize = 14;
        }
    }
}
