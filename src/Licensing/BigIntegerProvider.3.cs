/*
 * Builds machine-bound identifier strings from WMI queries and a native adapter query, and turns
 * them into a grouped key through DecryptString. It also reads and writes small text payloads
 * through Win32 file handles. Each hardware getter keeps its result in a static field behind a
 * "has cached" flag, so WMI is queried at most once per process for that source.
 * ComputeHardwareKey runs ComputeFallbackHardwareKey first, which tries three getters in turn, and
 * then formats its own value. The many small object-typed wrappers cast their arguments and
 * forward to framework, registry, stream and provider calls.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Management;
using System.ServiceModel;
using Microsoft.Win32;
using System.Security.AccessControl;
using System.Security.Principal;
using TA.CustomControls;
using System.Security;

namespace Licensing {
    partial class BigIntegerProvider : LicenseProvider {

        private UInt32 bitMask = 1;

/// <summary>
/// Constant-result helpers; ReturnTrue always yields true and ReturnFalse always yields false, with
/// no side effects.
/// </summary>
internal static bool ReturnTrue() { return true; }

internal static bool ReturnFalse() { return false; } [MethodImpl(MethodImplOptions.NoInlining)] internal static object GetAssemblyFullName(object assembly) {  return ((Assembly)assembly).FullName; }
/// <summary>
/// Each wrapper here takes and returns object and casts inside, so a caller passing the wrong
/// runtime type gets an InvalidCastException at the cast rather than a compile error. NoInlining
/// keeps every wrapper as its own call frame, and the return value is exactly what the wrapped
/// framework or helper call returns.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)] internal static object GetSortedListItem(object list,object key) {  return ((SortedList)list)[key]; }
[MethodImpl(MethodImplOptions.NoInlining)] internal static Type GetTypeFromHandle(RuntimeTypeHandle handle) {  return Type.GetTypeFromHandle(handle); }
[MethodImpl(MethodImplOptions.NoInlining)] internal static object GetReferencedAssemblies2(object assembly) {  return ((Assembly)assembly).GetReferencedAssemblies(); }
[MethodImpl(MethodImplOptions.NoInlining)] internal static object GetAssemblyName(object assembly) {  return ((Assembly)assembly).GetName(); }
[MethodImpl(MethodImplOptions.NoInlining)] internal static object GetAssemblyNameFullName(object assemblyName) {  return ((AssemblyName)assemblyName).FullName; }
[MethodImpl(MethodImplOptions.NoInlining)] internal static bool StringEquals(object left,object right) {  return (string)left==(string)right; }
[MethodImpl(MethodImplOptions.NoInlining)] internal static object GetManifestResource(object assembly,object resourceName) {  return ((Assembly)assembly).GetManifestResourceStream((string)resourceName); }
[MethodImpl(MethodImplOptions.NoInlining)] internal static object GetBinaryReaderBaseStream(object reader) {  return ((BinaryReader)reader).BaseStream; }
[MethodImpl(MethodImplOptions.NoInlining)] internal static void SetStreamPosition(object stream,Int64 position) {  ((Stream)stream).Position=position; }
[MethodImpl(MethodImplOptions.NoInlining)] internal static Int64 GetStreamLength(object stream) {  return ((Stream)stream).Length; }
[MethodImpl(MethodImplOptions.NoInlining)] internal static object ReadBytesFrom(object reader,int count) {  return ((BinaryReader)reader).ReadBytes(count); }
/// <summary>
/// Forwards to ComputeHardwareKey, so calling it also refreshes both the ProductCode and
/// ProductName statics as a side effect.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)] internal static object GetHardwareKey() {  return ComputeHardwareKey(); }
[MethodImpl(MethodImplOptions.NoInlining)] internal static object ConcatStrings(object first,object second) {  return String.Concat((string)first,(string)second); }
[MethodImpl(MethodImplOptions.NoInlining)] internal static bool HasValidLicense() {  return IsLegacyWindows(); }
[MethodImpl(MethodImplOptions.NoInlining)] internal static object OpenRegistrySubKey(object key,object subKeyName,bool writable) {  return ((RegistryKey)key).OpenSubKey((string)subKeyName,writable); }
[MethodImpl(MethodImplOptions.NoInlining)] internal static object GetRegistryValue(object key,object valueName) {  return ((RegistryKey)key).GetValue((string)valueName); }
/// <summary>
/// Load and Save on SignatureProvider are passed the hash-algorithm name and raw byte arrays
/// unchanged; a null or non-byte-array argument fails at the cast.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)] internal static bool VerifyWithProvider(object provider,object hashAlgorithm,object source,object signature) {  return ((SignatureProvider)provider).Load((string)hashAlgorithm,(byte[])source,(byte[])signature); }
[MethodImpl(MethodImplOptions.NoInlining)] internal static object GetAssemblyPathObject(object value) {  return ResourceStrings.MemoryAccessor.GetAssemblyPath(value); }
[MethodImpl(MethodImplOptions.NoInlining)] internal static int GetStringLength(object text) {  return ((String)text).Length; }
[MethodImpl(MethodImplOptions.NoInlining)] internal static bool FileExists(object path) {  return File.Exists((string)path); }
[MethodImpl(MethodImplOptions.NoInlining)] internal static object GetDirectoryName(object path) {  return Path.GetDirectoryName((string)path); }
/// <summary>
/// Goes through TryGetNativeString, so a failed open comes back as an empty string instead of an
/// exception.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)] internal static object TryGetNativeStringObject(object basePath,object streamName) {  return TryGetNativeString((string)basePath,(string)streamName); }
[MethodImpl(MethodImplOptions.NoInlining)] internal static object GetSpecialFolderPath(Environment.SpecialFolder folder) {  return Environment.GetFolderPath(folder); }
[MethodImpl(MethodImplOptions.NoInlining)] internal static object ConcatThreeStrings(object first,object second,object third) {  return String.Concat((string)first,(string)second,(string)third); }
[MethodImpl(MethodImplOptions.NoInlining)] internal static object GetUnicodeEncoding() {  return System.Text.Encoding.Unicode; }
[MethodImpl(MethodImplOptions.NoInlining)] internal static object ReadAllBytesObject(object path) {  return ReadAllBytes((string)path); }
[MethodImpl(MethodImplOptions.NoInlining)] internal static object DecodeBytes(object encoding,object bytes) {  return ((System.Text.Encoding)encoding).GetString((byte[])bytes); }
[MethodImpl(MethodImplOptions.NoInlining)] internal static int GetTickCount() {  return Environment.TickCount; }
[MethodImpl(MethodImplOptions.NoInlining)] internal static object CreateRegistrySubKey(object key,object subKeyName) {  return ((RegistryKey)key).CreateSubKey((string)subKeyName); }
[MethodImpl(MethodImplOptions.NoInlining)] internal static object ProcessWithProvider(object provider,object first,object second) {  return ((SignatureProvider)provider).Save((byte[])first,(byte[])second); }
[MethodImpl(MethodImplOptions.NoInlining)] internal static void SetRegistryValue(object key,object valueName,object value) {  ((RegistryKey)key).SetValue((string)valueName,value); }
[MethodImpl(MethodImplOptions.NoInlining)] internal static void CloseRegistryKey(object key) {  ((RegistryKey)key).Close(); }
/// <summary>
/// Goes through ComputeHashSafe, so any failure in the native write comes back as 0 instead of an
/// exception.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)] internal static UInt32 ComputeSafeHashObject(object basePath,object streamName,object content) {  return ComputeHashSafe((string)basePath,(string)streamName,(string)content); }
[MethodImpl(MethodImplOptions.NoInlining)] internal static object GetBytesFromString(object encoding,object text) {  return ((System.Text.Encoding)encoding).GetBytes((string)text); }
[MethodImpl(MethodImplOptions.NoInlining)] internal static void WriteStreamBytes(object stream,object buffer,int offset,int count) {  ((Stream)stream).Write((byte[])buffer,offset,count); }
[MethodImpl(MethodImplOptions.NoInlining)] internal static void CloseStream2(object stream) {  ((Stream)stream).Close(); }

        internal static String ComputeHardwareKey()
        {
            // Run first for its side effect: it fills the static ProductCode before ProductName is
            // built; its return value is not used here.
            ComputeFallbackHardwareKey();
            // A non-empty LicenseKey is prefixed, so the same machine yields a different key for
            // each LicenseKey value.
            ProductName = ResourceStrings.MemoryAccessor.DecryptStringBlock(400970); if (LicenseKey.Length > 0) { ProductName = LicenseKey + ProductName; }
            ProductName = DecryptString(ProductName);
            byte[] nameBytes = System.Text.Encoding.Unicode.GetBytes(ProductName);
            // Only the first 16 bytes of the UTF-16 encoding are formatted, which needs
            // DecryptString to return at least eight characters; a shorter result makes
            // nameBytes[i] throw IndexOutOfRangeException.
            ProductName = ""; for (int i = 0; i < 16; i++) { ProductName += nameBytes[i].ToString(ResourceStrings.MemoryAccessor.DecryptStringBlock(401054)); }
            ProductName = ResourceStrings.MemoryAccessor.DecryptStringBlock(401062) + ProductName + ResourceStrings.MemoryAccessor.DecryptStringBlock(401068);
            // The four inserts count positions in the string as already lengthened by the wrapper
            // strings and by earlier inserts, so their order and offsets must change together.
            ProductName = ProductName.Insert(9,ResourceStrings.MemoryAccessor.DecryptStringBlock(401074));
            ProductName = ProductName.Insert(14,ResourceStrings.MemoryAccessor.DecryptStringBlock(401080));
            ProductName = ProductName.Insert(19,ResourceStrings.MemoryAccessor.DecryptStringBlock(401086));
            ProductName = ProductName.Insert(24,ResourceStrings.MemoryAccessor.DecryptStringBlock(401092));
            return ProductName;
        }

        /// <summary>
        /// Builds the ProductCode key from the first identifier source that does not throw, using
        /// the same format-and-group steps as ComputeHardwareKey but with its own string blocks.
        /// </summary>
        internal static String ComputeFallbackHardwareKey() {
            ProductCode = "";
            // The chain moves to the next getter only when the previous one throws; a getter that
            // returns an empty string is accepted as it is, and the last fallback leaves
            // ProductCode empty.
            try { ProductCode = GetWmiSystemIdentifier(); } catch {
                try { ProductCode = GetIdentifierFromWmiSearch(); } catch {
                    try { ProductCode = GetWmiSerialNumber(); } catch { ProductCode = ""; }
                }
            }
            ProductCode += ResourceStrings.MemoryAccessor.DecryptStringBlock(401098);
            // As in ComputeHardwareKey, the license key is prepended before DecryptString, so it
            // affects every one of the 16 formatted bytes.
            if (LicenseKey.Length > 0) { ProductCode = LicenseKey + ProductCode; }
            ProductCode = DecryptString(ProductCode);
            byte[] codeBytes = System.Text.Encoding.Unicode.GetBytes(ProductCode);

            ProductCode = "";
            // The same 16-byte precondition applies: DecryptString must return at least eight
            // characters here or indexing throws.
            for (int i = 0; i < 16; i++) { ProductCode += codeBytes[i].ToString(ResourceStrings.MemoryAccessor.DecryptStringBlock(401182)); }
            ProductCode = ResourceStrings.MemoryAccessor.DecryptStringBlock(401190) + ProductCode + ResourceStrings.MemoryAccessor.DecryptStringBlock(401196);
            ProductCode = ProductCode.Insert(9,ResourceStrings.MemoryAccessor.DecryptStringBlock(401202));
            ProductCode = ProductCode.Insert(14,ResourceStrings.MemoryAccessor.DecryptStringBlock(401208));
            ProductCode = ProductCode.Insert(19,ResourceStrings.MemoryAccessor.DecryptStringBlock(401214));
            ProductCode = ProductCode.Insert(24,ResourceStrings.MemoryAccessor.DecryptStringBlock(401220));
            return ProductCode;
        }

        /// <summary>
        /// The result is the byte count reported by ComputeNativeHash's write, not a digest; any
        /// exception, including a failed open or write, collapses to 0.
        /// </summary>
        internal static UInt32 ComputeHashSafe(string basePath, string streamName, string content) {
            try { return ComputeNativeHash(content, basePath, streamName); } catch { return 0; }
        }

        /// <summary>
        /// Callers cannot tell a missing target from an empty payload, because both come back as an
        /// empty string.
        /// </summary>
        internal static String TryGetNativeString(string basePath, string streamName) {
            try { return ReadNativeString(basePath, streamName); } catch { return ""; }
        }

        /// <summary>
        /// Creates a fresh verifier for each call and loads its key parameters from the XML text;
        /// nothing is cached between calls.
        /// </summary>
        internal static RsaSignatureVerifier CreateVerifierFromXml(string xmlParams) {
            RsaSignatureVerifier verifier = new RsaSignatureVerifier(); verifier.FromXmlString(xmlParams); return verifier;
        }

        internal static bool VerifySignature(RsaSignatureVerifier verifier, byte[] source, byte[] signature) {
            // The hash algorithm is chosen by name through HashAlgorithm.Create, which returns
            // null for a name it does not recognise.
            return verifier.CheckSignature(source, HashAlgorithm.Create(ResourceStrings.MemoryAccessor.DecryptStringBlock(401226)), signature);
        }


        /// <summary>
        /// The buffer is sized once from the stream length at open time, and FileShare.Read lets
        /// other readers keep the file open meanwhile.
        /// </summary>
        internal static byte[] ReadAllBytes(string filename) {
            byte[] buffer;
            using (FileStream stream = new FileStream(filename, FileMode.Open, FileAccess.Read, FileShare.Read)) {
                int offset = 0;
                long length = stream.Length;
                int remaining = (int)length;
                buffer = new byte[remaining];

                // Stream.Read may return fewer bytes than requested, so the loop advances offset
                // and shrinks remaining until the whole length has been read; an empty file skips
                // the loop and yields a zero-length array.
                while (remaining > 0)
                {
                    int read = stream.Read(buffer, offset, remaining);
                    offset += read;
                    remaining -= read;
                }
            }
            return buffer;
        }

        public static void WriteAllBytes(string filename, byte[] data) {

            // FileMode.Create replaces any existing file with the new contents, and FileShare.Read
            // still lets other processes read it during the write.
            using (FileStream stream = new FileStream(filename, FileMode.Create, FileAccess.Write, FileShare.Read)) {
                stream.Write(data, 0, data.Length);
            }
        }

        /// <summary>
        /// Opens the path made of basePath, a separator from DecryptStringBlock and streamName, and
        /// reads the whole content as ASCII text.
        /// </summary>
        private static String ReadNativeString(string basePath, string streamName) {
            uint handle = CreateFile(basePath + ResourceStrings.MemoryAccessor.DecryptStringBlock(401236) + streamName, Bit31Mask, 1, IntPtr.Zero, 3, 0, IntPtr.Zero);
            // CreateFile's handle comes back as uint, and uint.MaxValue is treated as the failure
            // result; in that case the method throws, with basePath as the message.
            if (handle != uint.MaxValue) {
                uint size = GetFileSize(handle, IntPtr.Zero);
                byte[] buffer = new byte[size];
                uint bytesRead = 0;
                ReadFile(handle, buffer, size, ref bytesRead, IntPtr.Zero);
                // The handle is closed before decoding, so no native handle stays open once the
                // bytes are in managed memory.
                CloseHandle(handle);
                // Decodes the full allocated buffer rather than bytesRead bytes, so the text
                // length equals the file size reported by GetFileSize.
                return System.Text.Encoding.ASCII.GetString(buffer, 0, buffer.Length);
            }
            throw new System.Exception(basePath);
        }

        /// <summary>
        /// Writes content as ASCII to the same kind of composed path as ReadNativeString;
        /// characters outside ASCII are stored as '?' by the ASCII encoder.
        /// </summary>
        private static UInt32 ComputeNativeHash(string content, string basePath, string streamName) {
            byte[] data = System.Text.Encoding.ASCII.GetBytes(content);
            UInt32 bytesWritten = 0;
            uint handle = CreateFile(basePath + ResourceStrings.MemoryAccessor.DecryptStringBlock(401242) + streamName, Bit30Mask, 2, IntPtr.Zero, 2, 0, IntPtr.Zero);
            // The handle is not checked before writing; a failed open makes WriteFile fail, which
            // takes the exception path below.
            bool written = WriteFile(handle, data, (uint)data.Length, ref bytesWritten, IntPtr.Zero);
            // The handle is closed whether or not the write succeeded, and the result is checked
            // only afterwards.
            CloseHandle(handle);
            if (!written) { throw new Win32Exception(Marshal.GetLastWin32Error()); }
            // On success this returns the number of bytes written, for example 5 for the content
            // "ABCDE".
            return bytesWritten;
        }

        private static String GetWmiSerialNumber()
        {
            // The flag is set after the try block, so even a failed WMI query counts as done and
            // is not repeated.
            if (!hasCachedHostId) {
                try
                {
                    String serial = String.Empty;
                    ManagementClass managementClass = new ManagementClass(ResourceStrings.MemoryAccessor.DecryptStringBlock(401248));
                    ManagementObjectCollection instances = managementClass.GetInstances();
                    foreach (ManagementObject instance in instances)
                    {
                        // Only the first instance whose property yields a non-empty string is
                        // used; an instance whose property value is null throws in ToString, is
                        // skipped by the inner catch, and the scan moves on.
                        if (String.Equals(serial, String.Empty))
                        {
                            try
                            {
                                serial = instance.Properties[ResourceStrings.MemoryAccessor.DecryptStringBlock(401282)].Value.ToString();
                                if (serial.Length == 0) { serial = String.Empty; } else { break; }
                            } catch {}
                        }
                    }
                    cachedHostId = serial;
                } catch {}
                hasCachedHostId = true;
            }
            // Null and empty are both normalised to an empty string, so callers never receive
            // null.
            if (String.IsNullOrEmpty(cachedHostId)) { cachedHostId = ""; }
            return cachedHostId;
        }

        private static String GetWmiSystemIdentifier() {
            // The flag is set before the query, so a query that throws leaves an empty cached
            // value for the rest of the process.
            if (!hasCachedToken1) {
                hasCachedToken1 = true;
                try
                {
                    ManagementObjectCollection instances = QueryWmiClass(ResourceStrings.MemoryAccessor.DecryptStringBlock(401308));
                    // Three property values from the same instance collection are concatenated in
                    // a fixed order; each one comes from the first instance where that property
                    // reads, so the parts may come from different instances.
                    cachedToken1 = GetFirstPropertyValue(instances,ResourceStrings.MemoryAccessor.DecryptStringBlock(401342)) + GetFirstPropertyValue(instances,ResourceStrings.MemoryAccessor.DecryptStringBlock(401360)) + GetFirstPropertyValue(instances,ResourceStrings.MemoryAccessor.DecryptStringBlock(401388));
                } catch {}
                if (String.IsNullOrEmpty(cachedToken1)) { cachedToken1 = ""; }
            }
            return cachedToken1;
        }

        private static String GetMacAddressFromAdapters() {
            if (!hasCachedToken2) {
                try {
                    // GetSmbiosUuid is tried first; the WMI scan below runs only when it returns
                    // an empty string.
                    String address = GetSmbiosUuid();
                    if (address.Length == 0) {
                        address = String.Empty;
                        ManagementClass managementClass = new ManagementClass(ResourceStrings.MemoryAccessor.DecryptStringBlock(401416));
                        ManagementObjectCollection instances = managementClass.GetInstances();
                        foreach (ManagementObject instance in instances)
                        {
                            // Stops once an address has been found; every property access and the
                            // bool cast sit inside the per-instance try, so an instance with a
                            // missing or non-bool value is skipped.
                            if (!String.Equals(address, String.Empty)) { break; }
                            try {
                                if (instance[ResourceStrings.MemoryAccessor.DecryptStringBlock(401486)] != null)
                                {
                                    if ((bool)instance[ResourceStrings.MemoryAccessor.DecryptStringBlock(401508)])
                                    {
                                        if (instance[ResourceStrings.MemoryAccessor.DecryptStringBlock(401530)] != null && instance[ResourceStrings.MemoryAccessor.DecryptStringBlock(401554)].ToString().Length > 0)
                                        {
                                            // The value is upper-cased and a DecryptStringBlock
                                            // substring is removed from it, so the same adapter
                                            // gives the same text whatever case WMI reports.
                                            address = instance[ResourceStrings.MemoryAccessor.DecryptStringBlock(401578)].ToString().ToUpper();
                                            address = address.Replace(ResourceStrings.MemoryAccessor.DecryptStringBlock(401602),"");
                                        }
                                    }
                                }
                            } catch {}
                        }
                    }
                    cachedToken2 = address;
                } catch {}
                hasCachedToken2 = true;
            }
            if (String.IsNullOrEmpty(cachedToken2)) { cachedToken2 = ""; }
            return cachedToken2;
        }

        /// <summary>
        /// Creates a class query on each call, with no caching, and returns the first instance's
        /// property as text, or an empty string when the class or property cannot be read.
        /// </summary>
        internal static String QueryWmiProperty(String className, String propertyName) {
            String result = "";
            try
            {
                ManagementClass managementClass = new ManagementClass(className);
                ManagementObjectCollection instances = managementClass.GetInstances();
                foreach (ManagementObject instance in instances) {
                    if (String.Equals(result, "")) {
                        // The first instance whose property value is non-null ends the loop even
                        // if its text is empty; a null value throws in ToString, is caught, and
                        // the next instance is tried.
                        try { result = (instance[propertyName]).ToString(); break; } catch { result = ""; }
                    }
                }
            } catch { result = ""; }
            return result;
        }

        /// <summary>
        /// Same first-non-null rule as QueryWmiProperty, but over a collection the caller already
        /// holds, so several properties can be read from one query.
        /// </summary>
        internal static String GetFirstPropertyValue(ManagementObjectCollection instances, string propertyName) {
            String result = "";
            try
            {
                foreach (ManagementObject instance in instances) {
                    if (String.Equals(result, "")) {
                        try { result = (instance[propertyName]).ToString(); break; } catch { result = ""; }
                    }
                }
            } catch { result = ""; }
            return result;
        }

        /// <summary>
        /// Has no error handling of its own; a bad class name or a WMI failure propagates to the
        /// caller, and every caller in this file catches it.
        /// </summary>
        internal static ManagementObjectCollection QueryWmiClass(String className) {
            ManagementClass managementClass = new ManagementClass(className);
            ManagementObjectCollection instances = managementClass.GetInstances();
            return instances;
        }

        private static String GetProcessorId()
        {
            if (!hasCachedToken3)
            {
                try
                {
                    // The flag is set inside the try before the query, so a failure still marks
                    // the value as done, and the catch stores an empty string.
                    hasCachedToken3 = true;
                    ManagementObjectCollection instances = QueryWmiClass(ResourceStrings.MemoryAccessor.DecryptStringBlock(401608));
                    // Four property values are joined in a fixed order; changing that order
                    // changes the identifier, and every key derived from it.
                    cachedToken3 = GetFirstPropertyValue(instances,ResourceStrings.MemoryAccessor.DecryptStringBlock(401632)) + GetFirstPropertyValue(instances,ResourceStrings.MemoryAccessor.DecryptStringBlock(401660)) + GetFirstPropertyValue(instances,ResourceStrings.MemoryAccessor.DecryptStringBlock(401698)) + GetFirstPropertyValue(instances,ResourceStrings.MemoryAccessor.DecryptStringBlock(401724));
                } catch { cachedToken3 = ""; }
            }
            return cachedToken3;
        }

        private static String GetBaseBoardSerial()
        {
            if (!hasCachedToken4)
            {
                try
                {
                    hasCachedToken4 = true;
                    // QueryWmiProperty already catches its own failures, so this normally caches
                    // an empty string rather than reaching the catch.
                    cachedToken4 = QueryWmiProperty(ResourceStrings.MemoryAccessor.DecryptStringBlock(401742),ResourceStrings.MemoryAccessor.DecryptStringBlock(401788));
                } catch { cachedToken4 = ""; }
            }
            return cachedToken4;
        }

        private static String GetIdentifierFromWmiSearch()
        {
            // Later calls return the cached value, or an empty string when no identifier was
            // stored on the first call.
            if (hasCachedToken5) { return cachedToken5 ?? ""; }
            else
            {
                hasCachedToken5 = true;
                try
                {
                    // The first search collects the ids of instances that have both tested
                    // properties present and whose two checked values differ from the excluded
                    // strings.
                    ArrayList adapterIds = new ArrayList();
                    ManagementObjectSearcher searcher = new ManagementObjectSearcher(ResourceStrings.MemoryAccessor.DecryptStringBlock(401816));
                    foreach (ManagementObject instance in searcher.Get()) {
                        if ((instance[ResourceStrings.MemoryAccessor.DecryptStringBlock(401878)] != null) && (instance[ResourceStrings.MemoryAccessor.DecryptStringBlock(401898)] != null) && ((instance[ResourceStrings.MemoryAccessor.DecryptStringBlock(401928)]).ToString() != ResourceStrings.MemoryAccessor.DecryptStringBlock(401958)) && ((instance[ResourceStrings.MemoryAccessor.DecryptStringBlock(401968)]).ToString() != ResourceStrings.MemoryAccessor.DecryptStringBlock(401998))) { adapterIds.Add(instance[ResourceStrings.MemoryAccessor.DecryptStringBlock(402010)].ToString()); }
                    }
                    searcher = new ManagementObjectSearcher(ResourceStrings.MemoryAccessor.DecryptStringBlock(402030));
                    ManagementObjectCollection results = searcher.Get();
                    // The ids are tried in the order they were collected; for each one, the second
                    // result set is scanned for an entry whose matched property equals that id.
                    foreach (string adapterId in adapterIds) {
                        foreach (ManagementObject result in results) {
                            if (result[ResourceStrings.MemoryAccessor.DecryptStringBlock(402100)] != null) {
                                string deviceId = result[ResourceStrings.MemoryAccessor.DecryptStringBlock(402110)].ToString();
                                if ((deviceId == adapterId) && (result[ResourceStrings.MemoryAccessor.DecryptStringBlock(402120)] != null)) {
                                    object value = result[ResourceStrings.MemoryAccessor.DecryptStringBlock(402148)];
                                    // A null or empty value, or one starting with character code
                                    // 31, rejects this id: the break leaves only the inner loop,
                                    // and the next collected id is tried.
                                    if ((value == null) || (value.ToString() == String.Empty) || ((value.ToString())[0] == Convert.ToChar(31))) { break; }
                                    // The first acceptable value is trimmed, cached and returned
                                    // at once, so any remaining ids are not examined.
                                    cachedToken5 = value.ToString().Trim(); return cachedToken5;
                                }
                            }
                        }
                    }
                } catch { cachedToken5 = ""; }
            }
            // Reached when no id gave a usable value; cachedToken5 then stays null on a first call
            // or empty after an exception, and the ?? above turns either into an empty string.
            return "";
        }

        private static String GetDiskDriveId()
        {
            if (!hasCachedToken6)
            {
                // The flag is set before the query, so the drive scan runs at most once per
                // process, even when it fails.
                hasCachedToken6 = true;
                try
                {
                    String driveId = String.Empty;
                    ManagementClass managementClass = new ManagementClass(ResourceStrings.MemoryAccessor.DecryptStringBlock(402176));
                    ManagementObjectCollection instances = managementClass.GetInstances();
                    foreach (ManagementObject instance in instances)
                    {
                        try {
                            if (String.Equals(driveId, String.Empty) && (instance.Properties[ResourceStrings.MemoryAccessor.DecryptStringBlock(402210)] != null) && (instance.Properties[ResourceStrings.MemoryAccessor.DecryptStringBlock(402236)].Value != null)) {
                                driveId = instance.Properties[ResourceStrings.MemoryAccessor.DecryptStringBlock(402262)].Value.ToString();
                                // A value containing the DecryptStringBlock substring is
                                // discarded; the two equality checks below can also reject it
                                // based on the drive's other properties.
                                if ( (driveId.Length > 0) && driveId.IndexOf(ResourceStrings.MemoryAccessor.DecryptStringBlock(402288)) >= 0   ) { driveId = ""; }
                                if ((instance.Properties[ResourceStrings.MemoryAccessor.DecryptStringBlock(402306)] != null) && (instance.Properties[ResourceStrings.MemoryAccessor.DecryptStringBlock(402336)].Value != null)) {
                                    if ((instance.Properties[ResourceStrings.MemoryAccessor.DecryptStringBlock(402366)].Value.ToString() == ResourceStrings.MemoryAccessor.DecryptStringBlock(402396))) { driveId = ""; }
                                    if ((instance.Properties[ResourceStrings.MemoryAccessor.DecryptStringBlock(402406)].Value.ToString() == ResourceStrings.MemoryAccessor.DecryptStringBlock(402436))) { driveId = ""; }
                                }
                                // The scan stops at the first drive whose value survives every
                                // check; a rejected drive resets driveId to empty, so the next
                                // instance is considered.
                                if (driveId.Length == 0) { driveId = String.Empty; } else { break; }
                            }
                        } catch { }
                    }
                    if (String.Equals(driveId, String.Empty)) { driveId = ""; }
                    cachedToken6 = driveId;
                    if ( cachedToken6.Length > 0 )
                    {
                        // Keeps only the text after the last backslash; for example "A\B\C"
                        // becomes "C", and a value without a backslash is kept whole.
                        String[] parts = cachedToken6.Split('\\');
                        cachedToken6 = parts[parts.Length-1];
                    }
                } catch { cachedToken6 = ""; }
            }
            return cachedToken6;
        }

        internal static String GetSmbiosUuid()
        {
            String result = String.Empty;
            try
            {
                // The initial buffer holds one structure of the resolved type; the native call may
                // ask for more.
                Int64 bufferSize = Marshal.SizeOf(Type.GetTypeFromHandle(Metadata.MetadataResolver.ResolveTypeHandle(33554954)));
                IntPtr buffer = Marshal.AllocHGlobal(new IntPtr(bufferSize));
                int status = GetAdaptersInfo(buffer, ref bufferSize);
                // 111 is the Win32 buffer-overflow result: GetAdaptersInfo has written the size it
                // needs into bufferSize, so the buffer is grown to that size and the call is
                // repeated once.
                if (status == 111) {
                    buffer = Marshal.ReAllocHGlobal(buffer, new System.IntPtr(bufferSize));
                    status = GetAdaptersInfo(buffer, ref bufferSize);
                }
                if (status == 0) {
                    IntPtr current = buffer;
                    // Only the first structure at the start of the buffer is read, and DataLength
                    // bytes of its Data array are formatted and appended in order.
                    FirmwareTableHeader header = (FirmwareTableHeader)Marshal.PtrToStructure(current,Type.GetTypeFromHandle(Metadata.MetadataResolver.ResolveTypeHandle(33554954)));
                    for (int i = 0; i < (long)header.DataLength; i++) {
                        result += header.Data[i].ToString(ResourceStrings.MemoryAccessor.DecryptStringBlock(402448));
                    }
                    // The unmanaged buffer is freed on both the success and the failure status,
                    // after the structure has been copied out.
                    Marshal.FreeHGlobal(buffer);
                } else {
                        Marshal.FreeHGlobal(buffer);
                }
            } catch {}
            // Any failure leaves an empty string, and callers such as GetMacAddressFromAdapters
            // read that as the signal to try their WMI fallback.
            if (String.Equals(result,String.Empty)) { result = ""; }
            return result;
        }

    }
}
