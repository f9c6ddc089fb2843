// Stand-in for the maker's utility library: the Win32 window messages the program handles.
namespace Ralralor.Sri.Utils
{
    /// <summary>
    /// Win32 window message codes.
    /// </summary>
    public enum WM : uint
    {
        NCLBUTTONDOWN = 0x00A1,
        NCRBUTTONDOWN = 0x00A4
    }
}
