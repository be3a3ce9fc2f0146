// Stand-in for Windows' common file dialogs (comdlg32.dll's GetOpenFileName and GetSaveFileName), a
// part of the host system that is not here: no window opens; the dialog answers with the file the
// player named before it (the player's `file PATH`), once; with none named, the player cancelled.

/// <summary>The open and save file dialogs; each returns true and writes the path into ofn.file when a file was named.</summary>
public static class Comdlg32
{
    /// <summary>The file named for the next dialog, taken by it; null: none (the dialog is cancelled).</summary>
    public static string FileNamed;

    public static bool GetOpenFileName(OpenFileName ofn)
    {
        return Answer(ofn);
    }

    public static bool GetSaveFileName(OpenFileName ofn)
    {
        return Answer(ofn);
    }

    static bool Answer(OpenFileName ofn)
    {
        if (FileNamed == null)
        {
            return false;
        }
        ofn.file = FileNamed;
        FileNamed = null;
        return true;
    }
}
