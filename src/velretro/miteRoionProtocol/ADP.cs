/*
 * Declares P/Invoke entry points into a native protocol library. Init returns a handle that every
 * other entry point here takes as its first argument, and Free releases it. Program.cs calls Init
 * before the form runs and Free after it closes.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;


namespace velretro.miteRoionProtocol
{
  class ADP
  {
    #region Unmanaged Code

    [DllImport("MiteRoionProtocol.dll")]
    public static extern IntPtr Init(ref uint pdwAdapterCount);

    /// <summary>
    /// StringBuilder arguments are marshaled as ANSI LPStr buffers, and each buffer's capacity
    /// bounds what native code can write back. The paired ref uint lengths let the native side
    /// report a length back.
    /// </summary>
    [DllImport("MiteRoionProtocol.dll", CharSet = CharSet.Ansi)]
    public static extern Int32 GetAdapterInformation(IntPtr hADP, uint dwIndex, [MarshalAs(UnmanagedType.LPStr)] StringBuilder szDescr, ref uint pdwDescrLen, [MarshalAs(UnmanagedType.LPStr)] StringBuilder szName, ref uint pdwNameLen);


    [DllImport("MiteRoionProtocol.dll")]
    public static extern Int32 SetAdapter(IntPtr hADP, uint dwAdapterNumber);

    [DllImport("MiteRoionProtocol.dll")]
    public static extern Int32 OpenAdapter(IntPtr hADP);

    [DllImport("MiteRoionProtocol.dll")]
    public static extern Int32 RequestDevInfo(IntPtr hADP, ref uint pdwDeviceCount);

    [DllImport("MiteRoionProtocol.dll", CharSet = CharSet.Ansi)]
    public static extern Int32 GetDevInfoEx(IntPtr hADP, uint dwDeviceNumber, [MarshalAs(UnmanagedType.LPStr)] StringBuilder szSN, ref uint pdwSNLen, [MarshalAs(UnmanagedType.LPStr)] StringBuilder szMAC, ref uint pdwMACLen, [MarshalAs(UnmanagedType.LPStr)] StringBuilder szIP, ref uint pdwIPLen, [MarshalAs(UnmanagedType.LPStr)] StringBuilder szSubnetMask, ref uint pdwSubnetMaskLen);

    /// <summary>
    /// Here the lengths are passed by value rather than by ref, so native code cannot report a
    /// changed length back.
    /// </summary>
    [DllImport("MiteRoionProtocol.dll", CharSet = CharSet.Ansi)]
    public static extern int RequestSetIP(IntPtr hADP, uint dwIndex, [MarshalAs(UnmanagedType.LPStr)] StringBuilder szIP, uint dwIPLen, [MarshalAs(UnmanagedType.LPStr)] StringBuilder szNetmask, uint dwNetmaskLen, [MarshalAs(UnmanagedType.LPStr)] StringBuilder szPassword, uint dwPasswordLen, [MarshalAs(UnmanagedType.LPStr)] StringBuilder szUser, uint dwUserLen);

    [DllImport("MiteRoionProtocol.dll")]
    public static extern int CloseAdapter(IntPtr hADP);


    /// <summary>
    /// Free returns nothing, so a failed release is not reported to the caller.
    /// </summary>
    [DllImport("MiteRoionProtocol.dll")]
    public static extern void Free(IntPtr hADP);

    #endregion
  }
}
