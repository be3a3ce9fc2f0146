/// <summary>
/// Names for slots of Mainload.SetData and Mainload.FastKey: XuanHBBack is the language slot of
/// SetData (4), hotBarXiangLian the FastKey slot of the key held to keep a drag-build on one row
/// (16, the settings panel's Key_16).
/// </summary>
public enum KeyCodeOwn
{
	XuanHBBack = 4,
	hotBarXiangLian = 16
}
