using System.Runtime.InteropServices;

/// <summary>
/// The system's open and save file dialogs (Windows' comdlg32). Each returns true when the player
/// picked a file, whose path the dialog writes into ofn.file. Where the system has no such
/// dialog, the call throws DllNotFoundException or EntryPointNotFoundException.
/// </summary>
public class LocalDialog
{
    [DllImport("Comdlg32.dll", CharSet = CharSet.Auto)]
    public static extern bool GetOpenFileName([In, Out] OpenFileName ofn);

    [DllImport("Comdlg32.dll", CharSet = CharSet.Auto)]
    public static extern bool GetSaveFileName([In, Out] OpenFileName ofn);
}
