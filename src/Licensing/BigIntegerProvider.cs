/*
 * Declares the shared state and native Windows entry points for an internal license provider that
 * derives from LicenseProvider and is hidden from designers. The static locks, sorted tables,
 * cached strings and byte arrays belong to the class and are shared by all instances, while the
 * five address parts are per instance. The imported functions cover window enabling, module path
 * lookup, ending the current process, raw file reads and writes through handles, and network
 * adapter queries.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Resources;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;
using System.Net.NetworkInformation;
using System.Management;

namespace Licensing
{
  [DesignTimeVisible(false)]
  internal partial class BigIntegerProvider : LicenseProvider
  {
    /// <summary>
    /// Equals 1/2^31, so multiplying a value from 0 to 2^31-1 by it yields a double in [0, 1); the
    /// next constant does the same for 1/2^32 and the full uint range.
    /// </summary>
    private const double InverseTwoPow31 = 4.656612873077393E-10;
    private const double InverseTwoPow32 = 2.3283064365386963E-10;
    private const uint SeedConstantA = 842502087;
    private const uint SeedConstantB = 3579807591;
    private const uint SeedIncrement = 273326509;
    /// <summary>
    /// Single-bit masks: Bit30Mask is 2^30 and Bit31Mask is 2^31, the two highest bits of a uint.
    /// </summary>
    private const uint Bit30Mask = 1073741824;
    private const uint Bit31Mask = 2147483648;
    private const uint OneValue = 1;
    private const uint TwoValue = 2;
    private const uint OneCode = 1;
    private const uint TwoCode = 2;
    private const uint ThreeCode = 3;
    private const uint FourCode = 4;
        /// <summary>
        /// These lock objects are not assigned here, so they stay null until set.
        /// </summary>
        internal static object LicenseLock;
        internal static object HashLock;
        /// <summary>
        /// SortedList keeps its entries ordered by key and throws on a duplicate key passed to Add.
        /// </summary>
        private static SortedList licenseTable;
    private static SortedList keyTable;
    private static bool initialized;
    private static bool isInitialized;
    internal static byte[] SignatureData;
    /// <summary>
    /// Instance fields, so each provider holds its own values, starting at zero.
    /// </summary>
    private uint addressPartA;
    private uint addressPartB;
    private uint addressPartC;
    private uint addressPartD;
    private uint addressPartE;
        internal static byte[] PayloadBytes;
        internal static byte[] ChecksumBytes;
        internal static string LicenseKey;
        private static string cachedEntryPath;
        internal static string ProductName;
        internal static string ProductCode;
        /// <summary>
        /// Each cached string has its own flag, so a cached null or empty value can be told apart
        /// from a value not yet computed.
        /// </summary>
        private static string cachedHostId;
        private static bool hasCachedHostId;
        private static string cachedToken1;
        private static bool hasCachedToken1;
        private static string cachedToken2;
        private static bool hasCachedToken2;
        private static string cachedToken3;
        private static bool hasCachedToken3;
        private static string cachedToken4;
        private static bool hasCachedToken4;
        private static string cachedToken5;
        private static bool hasCachedToken5;
        private static string cachedToken6;
        private static bool hasCachedToken6;

    [DllImport("user32.dll", EntryPoint = "EnableWindow")]
    internal static extern bool EnableWindow(IntPtr windowHandle, bool enable);

    /// <summary>
    /// The StringBuilder needs a capacity of at least size; the call returns the number of
    /// characters written, or zero on failure, with the error code available through
    /// Marshal.GetLastWin32Error.
    /// </summary>
    [DllImport("kernel32.dll", EntryPoint = "GetModuleFileName", SetLastError = true)]
    public static extern uint GetModuleFileName(
      [In] IntPtr moduleHandle,
      [Out] StringBuilder fileName,
      [In] [MarshalAs(UnmanagedType.U4)] int size);

        /// <summary>
        /// Passing the pseudo-handle from GetCurrentProcess ends this process at once with the
        /// given exit code.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "TerminateProcess", SetLastError = true, CharSet = CharSet.Auto)]
        internal static extern bool TerminateProcess(IntPtr processHandle, int exitCode);

        [DllImport("kernel32.dll", EntryPoint = "GetCurrentProcess", SetLastError = true, CharSet = CharSet.Ansi)]
        internal static extern IntPtr GetCurrentProcess();

    /// <summary>
    /// Returns the low 32 bits of the size; the high part is written through fileSizeHigh unless
    /// IntPtr.Zero is passed.
    /// </summary>
    [DllImport("kernel32", EntryPoint = "GetFileSize", SetLastError = true)]
    private static extern uint GetFileSize(uint fileHandle, IntPtr fileSizeHigh);

    [DllImport("kernel32", EntryPoint = "ReadFile", SetLastError = true)]
    private static extern uint ReadFile(
      uint fileHandle,
      byte[] buffer,
      uint bytesToRead,
      ref uint bytesRead,
      IntPtr overlapped);

    [DllImport("kernel32", EntryPoint = "CreateFile", SetLastError = true)]
    private static extern uint CreateFile(
      string fileName,
      uint desiredAccess,
      uint shareMode,
      IntPtr securityAttributes,
      uint creationDisposition,
      uint flagsAndAttributes,
      IntPtr templateFile);

    /// <summary>
    /// Binds the same CreateFile export a second time, returning the handle as IntPtr and without
    /// SetLastError.
    /// </summary>
    [DllImport("kernel32.dll", EntryPoint = "CreateFile")]
    private static extern IntPtr CreateFileHandle(
      string fileName,
      uint desiredAccess,
      int shareMode,
      IntPtr securityAttributes,
      int creationDisposition,
      int flagsAndAttributes,
      IntPtr templateFile);

    [DllImport("kernel32.dll", EntryPoint = "WriteFile", SetLastError = true)]
    private static extern bool WriteFile(
      uint fileHandle,
      byte[] buffer,
      uint bytesToWrite,
      ref uint bytesWritten,
      IntPtr overlapped);

        /// <summary>
        /// Takes a uint handle, the same type the uint-returning CreateFile binding gives back.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "CloseHandle", SetLastError = true)]
        private static extern bool CloseHandle(uint handle);

    /// <summary>
    /// A call with too small a buffer fails with ERROR_BUFFER_OVERFLOW and writes the needed size
    /// to bufferLength, so the caller allocates that much and calls again.
    /// </summary>
    [DllImport("iphlpapi.dll", EntryPoint = "GetAdaptersInfo", CharSet = CharSet.Ansi)]
    internal static extern int GetAdaptersInfo(IntPtr adapterInfo, ref long bufferLength);
  }
}
