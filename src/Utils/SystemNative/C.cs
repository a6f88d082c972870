namespace Google.Hpe.Utils.SystemNative;

/// <summary>
/// Win32 values of the message box: flags passed to MessageBox and the codes it returns.
/// </summary>
public static class C
{
    public const uint MB_DEFBUTTON2 = 0x00000100;
    public const uint MB_RIGHT = 0x00080000;
    public const uint MB_RTLREADING = 0x00100000;

    public const int IDOK = 1;
    public const int IDCANCEL = 2;
    public const int IDYES = 6;
}
