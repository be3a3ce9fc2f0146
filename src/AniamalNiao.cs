/*
 * Moves this object diagonally in world space on each physics step and destroys it after 2 seconds
 * plus a random amount. initData picks random X and Y directions, a speed factor and a Y drift
 * cycle, and sets the Animator's "ZB" and "Move" integers. MoveAI then drifts the Y speed,
 * translates the object and turns its X scale to face DirctionX.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class AniamalNiao : MonoBehaviour
{
    int DirctionX;
    int DirctionY;
    int ZB_ID;
    int DirctionX_Last;
    Animator MAnimator;
    float speedRand;
    float SpeedMove;
    float SpeedXInit = 1;
    float SpeedYInit = 0.5f;
    int changeY_CDNow;
    int changeY_CDMax;
    int ChangeData;
    Transform _Transform;
    void Start()
    {
        initData();
        float time = 2 + TrueRandom.GetRanom(4);
        Invoke("EndShow", time);
    }
    void FixedUpdate() {
        MoveAI();
    }
    void initData() {
        _Transform = transform;
        DirctionX_Last = 0;
        // 1 - r * 2 maps r = 0 to +1 and r = 1 to -1, and DirctionY uses the same mapping.
        DirctionX = 1 - TrueRandom.GetRanom(2) * 2;
        DirctionY = 1 - TrueRandom.GetRanom(2) * 2;
        MAnimator = _Transform.GetComponent<Animator>();
        speedRand = (TrueRandom.GetRanom(20) + 90) / 100.0f;
        SpeedMove = 0.03f;
        changeY_CDMax = 30 + TrueRandom.GetRanom(3) * 20;
        changeY_CDNow = TrueRandom.GetRanom(changeY_CDMax);
        ChangeData = 1 - TrueRandom.GetRanom(2);
        if (DirctionY == -1)
        {
            ZB_ID = 0;
        }
        else {
            ZB_ID = 1;
        }
        if (MAnimator.GetInteger("ZB") != ZB_ID)
        {
            MAnimator.SetInteger("ZB", ZB_ID);
        }
        MAnimator.SetInteger("Move", 1);
    }
    void MoveAI() {
        if (changeY_CDNow < changeY_CDMax)
        {
            changeY_CDNow += 1;
            // Each step shifts SpeedYInit by 0.02 times ChangeData, and a ChangeData of 0 holds
            // the speed for that cycle.
            SpeedYInit += 0.02f * ChangeData;
        }
        else {
            changeY_CDNow = 0;
            changeY_CDMax = 30 + TrueRandom.GetRanom(3) * 20;
            ChangeData = 1 - TrueRandom.GetRanom(2);
            // At the end of a cycle the speed is pushed back up below 0 and down above 0.6.
            if (SpeedYInit < 0) {
                ChangeData = 1;
            }
            else if(SpeedYInit > 0.6f){
                ChangeData = -1;
            }
        }
        _Transform.Translate(new Vector3(SpeedMove * speedRand * SpeedXInit * DirctionX * 2, SpeedMove * speedRand * SpeedYInit * DirctionY * 2, 0),Space.World);
        // DirctionX_Last starts at 0 and DirctionX is odd, so the first call always sets the
        // scale, mirroring the sprite when DirctionX is -1.
        if (DirctionX_Last != DirctionX)
        {
            DirctionX_Last = DirctionX;
            _Transform.localScale = new Vector3(DirctionX, 1, 1);
        }
    }
    void EndShow() {
        Destroy(gameObject);
    }
}
