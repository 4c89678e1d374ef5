namespace prideLin
{
    /// <summary>
    /// Imported by MainForm.cs (using static); none of its members is used there.
    /// </summary>
    public static class Scr_LoopControl
    {
    }

    /// <summary>
    /// Imported by MainForm.cs (using static); none of its members is used there.
    /// </summary>
    public static class InternetCheck
    {
    }
}
