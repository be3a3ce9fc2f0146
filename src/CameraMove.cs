/*
 * Pans and zooms an orthographic camera over a bounded area of the current scene. FixedUpdate
 * watches Mainload.SceneID. On each change it resets the size and position and picks raw bounds
 * for the scene class. On every step it shrinks those bounds by the current zoom, applies FastKey
 * movement and clamps the position. OnGUI handles mouse-drag panning and scroll zoom, and reads
 * the scaled bounds that FixedUpdate last computed. Clamping happens only in FixedUpdate, so a
 * drag can pass a bound until the next fixed step.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class CameraMove : MonoBehaviour
{
    /// <summary>
    /// Mouse position at the previous drag event. Each drag event pans by the pixel difference from
    /// this position, then stores the current mouse position here.
    /// </summary>
    private float DragX;
    private float DragY;
    private float MoveX; //触发改变指针行为的最小滑动距离
    private float MoveY; //触发改变指针行为的最小滑动距离
    private int dragTime;//鼠标拖动时的帧数计数器（用于移动非button面板时取消鼠标与按钮的交互


    /// <summary>
    /// Raw bounds, set per scene class when the scene changes. A class without a branch below keeps
    /// the previous values.
    /// </summary>
    private float X_left;//相机左边界
    private float X_Right;//相机右边界
    private float Y_Down;
    private float Y_Up;
    /// <summary>
    /// Raw bounds pulled inward by (size − 5) on y and by (size − 5) × aspect on x. They are
    /// recomputed every FixedUpdate, and the camera centre is clamped to them.
    /// </summary>
    private float X_left_Scale;//与大小相关的相机左边界
    private float X_Right_Scale;
    private float Y_Down_Scale;
    private float Y_Up_Scale;


    private float CanmerSizePreGuiad = 7f;

    /// <summary>
    /// Default size. Scroll zoom keeps the size within CanmerSize ± CamerScale, about 5 to 11,
    /// moving CamerScaleSpeed per step.
    /// </summary>
    private float CanmerSize = 8f;
    private float CamerScale = 3f;
    private float CamerScaleSpeed = 0.2f;

    /// <summary>
    /// Starts null, so the first FixedUpdate with a non-null SceneID runs the scene setup.
    /// </summary>
    private string SceneIDLast;//用于判断场景更换
    private string SceneClass;//大场景ID


    private void OnGUI()
    {
        if ((!Mainload.isCanMoveCamera) || Mainload.isMoveBuild)
        {
            return;
        }
        
        if (Mainload.isBuildMode || Mainload.isFirstGame || (Mainload.Guide_order <= 100))
        {
            return;
        }

        // Drag panning runs only in these five scene classes, while the scroll zoom below runs in
        // any class that passes the guards above.
        if (SceneClass == "M" || SceneClass == "Z" || SceneClass == "S" || SceneClass == "F" || SceneClass == "H")
        {
            if (Event.current.type == EventType.MouseDown)
            {
                DragX = Input.mousePosition.x;
                DragY = Input.mousePosition.y;
                MoveX = 0;
                MoveY = 0;
                dragTime = 0;
                Mainload.isNoOpenSceneBT = false;
            }
            else if (Event.current.type == EventType.MouseDrag)
            {
                // Allows the pan when the camera is inside the scaled range on either axis, or
                // when it sits on a bound and the drag points back inward.
                if ((this.transform.position.x <= X_left_Scale && DragX - Input.mousePosition.x > 0)
                    || (this.transform.position.x >= X_Right_Scale && DragX - Input.mousePosition.x < 0)
                    || (this.transform.position.x > X_left_Scale && this.transform.position.x < X_Right_Scale)
                    || (this.transform.position.y <= Y_Down_Scale && DragY - Input.mousePosition.y > 0)
                    || (this.transform.position.y >= Y_Up_Scale && DragY - Input.mousePosition.y < 0)
                    || (this.transform.position.y > Y_Down_Scale && this.transform.position.y < Y_Up_Scale))
                {
                    MoveX = DragX - Input.mousePosition.x;
                    MoveY = DragY - Input.mousePosition.y;
                    if (MoveX > 80)
                    {
                        MoveX = 80;
                    }
                    else if (MoveX < -80)
                    {
                        MoveX = -80;
                    }
                    if (MoveY > 80)
                    {
                        MoveY = 80;
                    }
                    else if (MoveY < -80)
                    {
                        MoveY = -80;
                    }
                    // Divides the pixel delta by UIScaler × 100 and scales it by size / 6. For
                    // example, a 120 px leftward drag with UIScaler 1 at size 6 moves the camera
                    // 1.2 units right. Lerp clamps t to 1, so the target is reached at once. The
                    // unclamped delta is used here, not MoveX.
                    this.transform.position = Vector3.Lerp(this.transform.position, this.transform.position + new Vector3((DragX - Input.mousePosition.x) / (Mainload.UIScaler * 100), (DragY - Input.mousePosition.y) / (Mainload.UIScaler * 100), 0) * (this.transform.GetComponent<Camera>().orthographicSize / 6), 100f);
                }
                DragX = Input.mousePosition.x;
                DragY = Input.mousePosition.y;
                // The press counts as a drag rather than a click after more than six drag events,
                // or once MoveX passes ±6 px. It stays a drag until the next MouseDown.
                dragTime++;
                if (MoveX < -6 || MoveX > 6 || dragTime > 6)
                {
                    Mainload.isNoOpenSceneBT = true;
                }
            }
        }

        if (Input.GetAxis("Mouse ScrollWheel") > 0)
        {
            // Scroll up shrinks the size toward 5 and scroll down grows it toward 11, 0.2 per
            // step. The limit is checked before each step.
            if (this.transform.GetComponent<Camera>().orthographicSize > CanmerSize - CamerScale)
            {
                this.transform.GetComponent<Camera>().orthographicSize -= CamerScaleSpeed;
                return;
            }
        }
        else if (Input.GetAxis("Mouse ScrollWheel") < 0 && this.transform.GetComponent<Camera>().orthographicSize < CanmerSize + CamerScale)
        {
            this.transform.GetComponent<Camera>().orthographicSize += CamerScaleSpeed;
        }

    }

    private void FixedUpdate()
    {
        // Comparing with SceneIDLast makes the reset below run once per scene change, so zoom and
        // position persist within a scene.
        if (SceneIDLast != Mainload.SceneID)
        {
            SceneIDLast = Mainload.SceneID;
            SceneClass = Mainload.SceneID.Split('|')[0];

            if (Mainload.isFirstGame)
            {
                this.transform.GetComponent<Camera>().orthographicSize = CanmerSizePreGuiad;
            }
            else
            {
                this.transform.GetComponent<Camera>().orthographicSize = CanmerSize;
            }
            this.transform.localPosition = new Vector3(0, 0, -10);

            if(SceneClass == "M")
            {
                X_left = -65;
                X_Right = 60;
                Y_Down = -35;
                Y_Up = 30;
            }
            else if(SceneClass == "S")
            {
                X_left = -65;
                X_Right = 60;
                Y_Down = -35;
                Y_Up = 30;
            }
            else if(SceneClass == "F")
            {
                X_left = -26.24f;
                X_Right = 26.24f;
                Y_Down = -13.12f;
                Y_Up = 13.12f;
            }
            else if(SceneClass == "Z")
            {
                // Reads element 5 of the NongZ_now entry that SceneID segments 1 and 2 address.
                // The four accepted values give x half-widths of 26.24, 39.36, 52.48 and 65.6, in
                // steps of 13.12, with y at half of x. Any other value keeps the previous bounds.
                if (Mainload.NongZ_now[int.Parse(Mainload.SceneID.Split('|')[1])][int.Parse(Mainload.SceneID.Split('|')[2])][5] == "4")
                {
                    X_left = -26.24f;
                    X_Right = 26.24f;
                    Y_Down = -13.12f;
                    Y_Up = 13.12f;
                }
                else if (Mainload.NongZ_now[int.Parse(Mainload.SceneID.Split('|')[1])][int.Parse(Mainload.SceneID.Split('|')[2])][5] == "9")
                {
                    X_left = -39.36f;
                    X_Right = 39.36f;
                    Y_Down = -19.68f;
                    Y_Up = 19.68f;
                }
                else if (Mainload.NongZ_now[int.Parse(Mainload.SceneID.Split('|')[1])][int.Parse(Mainload.SceneID.Split('|')[2])][5] == "16")
                {
                    X_left = -52.48f;
                    X_Right = 52.48f;
                    Y_Down = -26.24f;
                    Y_Up = 26.24f;
                }
                else if (Mainload.NongZ_now[int.Parse(Mainload.SceneID.Split('|')[1])][int.Parse(Mainload.SceneID.Split('|')[2])][5] == "25")
                {
                    X_left = -65.6f;
                    X_Right = 65.6f;
                    Y_Down = -32.8f;
                    Y_Up = 32.8f;
                }
            }
            else if(SceneClass == "H")
            {
                X_left = -65;
                X_Right = 60;
                Y_Down = -35;
                Y_Up = 30;
            }
        }
        // Recomputed every step so that zoom changes from OnGUI take effect. For example, at size
        // 8 on a 16:9 screen the x offset is (8 − 5) × 1.778 ≈ 5.33. Class M then gives x from
        // about -59.67 to 54.67 and y from -32 to 27.
        X_left_Scale = X_left + ((this.transform.GetComponent<Camera>().orthographicSize - 5) * ((float)Screen.width / (float)Screen.height));
        X_Right_Scale = X_Right - ((this.transform.GetComponent<Camera>().orthographicSize - 5) * ((float)Screen.width / (float)Screen.height));
        Y_Down_Scale = Y_Down + (this.transform.GetComponent<Camera>().orthographicSize - 5);
        Y_Up_Scale = Y_Up - (this.transform.GetComponent<Camera>().orthographicSize - 5);


        if (SceneClass == "M" || SceneClass == "Z" || SceneClass == "S" || SceneClass == "F" || SceneClass == "H")
        {
            // Keyboard panning and clamping need the guide finished, and either no panel shown or
            // the build panel open.
            if (!Mainload.isFirstGame && (Mainload.Guide_order > 100))
            {
                if ((!Mainload.isShowPanel) || (Mainload.isShowPanel && Mainload.isBuildPanelOpen))
                {
                    //wsad移動鏡頭
                    if (Input.GetKey(Mainload.FastKey[4]))
                    {
                        // The else-if chain moves on only one key per step, checked in FastKey
                        // order 4, 5, 6, 7, at 0.3 units per fixed step.
                        this.transform.position = Vector3.Lerp(this.transform.position, this.transform.position + new Vector3(0, 0.3f, 0), 100f);
                    }
                    else if (Input.GetKey(Mainload.FastKey[5]))
                    {
                        this.transform.position = Vector3.Lerp(this.transform.position, this.transform.position + new Vector3(0, -0.3f, 0), 100f);
                    }
                    else if (Input.GetKey(Mainload.FastKey[6]))
                    {
                        this.transform.position = Vector3.Lerp(this.transform.position, this.transform.position + new Vector3(-0.3f, 0f, 0), 100f);
                    }
                    else if (Input.GetKey(Mainload.FastKey[7]))
                    {
                        this.transform.position = Vector3.Lerp(this.transform.position, this.transform.position + new Vector3(0.3f, 0, 0), 100f);
                    }

                    // Also pulls back any drag that passed a bound in OnGUI, but only while the
                    // conditions above hold.
                    if (this.transform.position.x < X_left_Scale)
                    {
                        this.transform.position = new Vector3(X_left_Scale, this.transform.position.y, this.transform.position.z);
                    }
                    else if (this.transform.position.x > X_Right_Scale)
                    {
                        this.transform.position = new Vector3(X_Right_Scale, this.transform.position.y, this.transform.position.z);
                    }

                    if (this.transform.position.y < Y_Down_Scale)
                    {
                        this.transform.position = new Vector3(this.transform.position.x, Y_Down_Scale, this.transform.position.z);
                    }
                    else if (this.transform.position.y > Y_Up_Scale)
                    {
                        this.transform.position = new Vector3(this.transform.position.x, Y_Up_Scale, this.transform.position.z);
                    }
                }
            }
        }
    }
}
