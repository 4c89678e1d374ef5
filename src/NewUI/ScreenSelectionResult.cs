/*
 * The monitor chosen for the teacher's screen: its device name and the label shown to the user.
 */
namespace Admin.NewUI
{
    internal sealed class ScreenSelectionResult
    {
        public string DeviceName { get; set; } = string.Empty;
        public string DisplayLabel { get; set; } = string.Empty;
    }
}
