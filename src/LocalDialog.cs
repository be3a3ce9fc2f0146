/// <summary>
/// The system's open and save file dialogs (Windows' comdlg32). Each returns true when the player
/// picked a file, whose path the dialog writes into ofn.file.
/// </summary>
public class LocalDialog
{
    public static bool GetOpenFileName(OpenFileName ofn)
    {
        return Comdlg32.GetOpenFileName(ofn);
    }

    public static bool GetSaveFileName(OpenFileName ofn)
    {
        return Comdlg32.GetSaveFileName(ofn);
    }
}
