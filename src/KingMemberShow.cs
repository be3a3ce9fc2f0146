/*
 * Periodically shows one member figure as a child of this object, or clears it again, driven by a
 * tick counter in FixedUpdate that pauses in build or edit mode. When the counter completes a
 * cycle, UpdateShow either tries to remove the current child or, if there is none, calls
 * OutMember, which picks a member from the shared Mainload lists by a rule chosen by ShowID and
 * instantiates the PerKMShow prefab for it. Mainload.KingMemberID_OutBuild is shared across
 * instances: OutMember adds each shown member's ID and refuses IDs already in it, and RemoveMember
 * takes memberID_now back out. Start must run first, since it loads the prefab.
 */
using System.Collections.Generic;
using System.Linq;
using System;
using System.IO.Compression;
using System.Net.Sockets;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.Events;
/*
    KingMemberShow
    Centralizedly computes the member show of King

*/ 
public class KingMemberShow : MonoBehaviour
{
    public int ShowID;
    /// <summary>
    /// CD_Max is fixed at 300 by initData; CD_Now counts FixedUpdate ticks toward it.
    /// </summary>
    private int CD_Max;
    private int CD_Now;
    /// <summary>
    /// ID of the member this instance last spawned; RemoveMember releases only this ID from the
    /// shared list.
    /// </summary>
    private string memberID_now;
    
    private GameObject PerKMShowA;
    void Start()
    {
        PerKMShowA = Resources.Load("PerKMShow") as GameObject;
        initData();
    }
    private void initData()
    {
        CD_Max = 300;
        // A random starting count spreads the first action of separate instances over different
        // ticks.
        CD_Now = TrueRandom.GetRanom(CD_Max);
    }
    void FixedUpdate()
    {
        // Outside build and edit mode the cycle runs; inside them any shown child is cleared
        // instead, retried each tick because RemoveMember succeeds only on a random roll.
        if(! Mainload.isBuildMode && ! Mainload.isBuildEdit)
        {
            UpdateShow();
        }
        else
        {
            if(transform.childCount>0)
            {
                RemoveMember();
            }
        }
    }

    private void UpdateShow()
    {
        // From CD_Now 0 the counter rises on 300 ticks and the action runs on the 301st, so one
        // action happens per 301 ticks.
        if(CD_Now<CD_Max)
        {
            CD_Now = CD_Now+1;
            return ;
        }
        CD_Now = 0;
        // A cycle that finds a child only tries to remove it; a spawn can happen only in a later
        // cycle that starts with no children.
        if(transform.childCount>0)
        {
            RemoveMember();
            return ;
        }

        OutMember();


    }
    private void OutMember()
    {
        if(ShowID==0)
        {
            // ShowID 0 needs a roll below 40 and XunXing_King[0] equal to "-1", then scans for the
            // first member whose field 9 code (second '@' part of the first '|' segment) is "5"
            // and whose field 3 is at least OldFenjie[0].
            if(TrueRandom.GetRanom(100)<40 && Mainload.XunXing_King[0]=="-1")
            {
                for(int i=0;i<Mainload.Member_King.Count;i++)
                {
                    if(Mainload.Member_King[i][9].Split('|')[0].Split('@')[1]=="5" && int.Parse(Mainload.Member_King[i][3])>=Mainload.OldFenjie[0])
                    { 
                        if(Mainload.KingMemberID_OutBuild.Contains(Mainload.Member_King[i][0]))
                        {
                            // If the first match is already out, the scan stops instead of trying
                            // later matches.
                            break;
                        } 
                        memberID_now = Mainload.Member_King[i][0];
                        Mainload.KingMemberID_OutBuild.Add(Mainload.Member_King[i][0]);
                        var A = GameObject.Instantiate(PerKMShowA);
                        // Here MemberClass 0 is paired with an index into Member_King; ShowID 3
                        // pairs 1 with an index into Member_King_qu.
                        A.transform.GetComponent<PerKMShow>().MemberClass = 0;
                        A.transform.GetComponent<PerKMShow>().MemberIndex = i;
                        // Parenting the figure here makes childCount nonzero, which is what the
                        // removal checks look at.
                        A.transform.SetParent(transform);
                        A.transform.localScale = new Vector3(1,1,1);
                        A.transform.localPosition = new Vector3(0,0,0);
                        break;
                    }
                }
            }
            
        }
        else if(ShowID==1)
        {
            if(TrueRandom.GetRanom(100)<40)
            {
                for(int i=0;i<Mainload.Member_King.Count;i++)
                {
                    // ShowID 1 takes the first member whose code parts are "4" and "1" and for
                    // which isOutKingCity_MemberKingOrQu(0, i) holds.
                    if(Mainload.Member_King[i][9].Split('|')[0].Split('@')[1]=="4" &&  Mainload.Member_King[i][9].Split('|')[0].Split('@')[2]=="1" && FormulaData.isOutKingCity_MemberKingOrQu(0,i))
                    { 
                        if(Mainload.KingMemberID_OutBuild.Contains(Mainload.Member_King[i][0]))
                        {
                            break;
                        } 
                        memberID_now = Mainload.Member_King[i][0];
                        Mainload.KingMemberID_OutBuild.Add(Mainload.Member_King[i][0]);
                        var A = GameObject.Instantiate(PerKMShowA);
                        A.transform.GetComponent<PerKMShow>().MemberClass = 0;
                        A.transform.GetComponent<PerKMShow>().MemberIndex = i;
                        A.transform.SetParent(transform);
                        A.transform.localScale = new Vector3(1,1,1);
                        A.transform.localPosition = new Vector3(0,0,0);
                        break;
                    }
                }
            }
        }
        else if(ShowID==2)
        {
            if(TrueRandom.GetRanom(100)<40)
            {
                 if(Mainload.Member_King.Count>0)
                 {
                     // ShowID 2 draws one random member instead of scanning; if it fails any
                     // check, nothing is shown this cycle. A member with code "5" passes only
                     // under the same XunXing_King gate as ShowID 0.
                     int i = TrueRandom.GetRanom(Mainload.Member_King.Count);
                     //大领主可能为城主
                     if(! Mainload.KingMemberID_OutBuild.Contains(Mainload.Member_King[i][0]) && 
                     FormulaData.isOutKingCity_MemberKingOrQu(0,i)  && 
                     (Mainload.Member_King[i][9].Split('|')[0].Split('@')[1]!="5" ||
                     (Mainload.Member_King[i][9].Split('|')[0].Split('@')[1]=="5" && Mainload.XunXing_King[0]=="-1")) )
                     {
                         memberID_now = Mainload.Member_King[i][0];
                         Mainload.KingMemberID_OutBuild.Add(Mainload.Member_King[i][0]);
                         var A = GameObject.Instantiate(PerKMShowA);
                         A.transform.GetComponent<PerKMShow>().MemberClass = 0;
                         A.transform.GetComponent<PerKMShow>().MemberIndex = i;
                         A.transform.SetParent(transform);
                         A.transform.localScale = new Vector3(1,1,1);
                         A.transform.localPosition = new Vector3(0,0,0);
                     }
                 }    
            }
        }
        else if(ShowID==3)
        {
            if(TrueRandom.GetRanom(100)<40)
            {
                 if(Mainload.Member_King_qu.Count>0)
                 {
                     // ShowID 3 draws from Member_King_qu and passes 1 as the list selector to the
                     // check.
                     int i = TrueRandom.GetRanom(Mainload.Member_King_qu.Count);
                     if(! Mainload.KingMemberID_OutBuild.Contains(Mainload.Member_King_qu[i][0]) && 
                     FormulaData.isOutKingCity_MemberKingOrQu(1,i)   )
                     { 
                         memberID_now = Mainload.Member_King_qu[i][0];
                         Mainload.KingMemberID_OutBuild.Add(Mainload.Member_King_qu[i][0]);
                         var A = GameObject.Instantiate(PerKMShowA);
                         A.transform.GetComponent<PerKMShow>().MemberClass = 1;
                         A.transform.GetComponent<PerKMShow>().MemberIndex = i;
                         A.transform.SetParent(transform);
                         A.transform.localScale = new Vector3(1,1,1);
                         A.transform.localPosition = new Vector3(0,0,0);
                     }
                 }   
            }
        }

    }
    public void RemoveMember()
    {
        // Removal also needs a roll below 40; on failure the child and its ID stay until the next
        // attempt.
        if(TrueRandom.GetRanom(100)<40)
        {
            Mainload.KingMemberID_OutBuild.Remove(memberID_now);
            for(int i=0;i<transform.childCount;i++)
            {
                // Destroy takes effect at the end of the frame, so childCount stays constant and
                // the index loop reaches every child.
                Destroy(transform.GetChild(i).gameObject);
            }
        }  
    }
    
    
}
