/*
 * Builds, encrypts and checks licence data. FieldNames loads a shared set of key strings once,
 * from ResourceStrings.MemoryAccessor.DecryptStringBlock. SignatureProvider uses those keys to
 * turn its version, build, hardware and date fields into keyed text, which it encrypts with
 * Rijndael in CBC mode and Base64-encodes; Load reverses this and parses the pairs back.
 * LicenseContainer holds a large set of licence settings with fixed defaults, and checks a
 * length-prefixed byte blob against a verifier built from an XML string. The small static helpers
 * at the top wrap stream, crypto and Base64 calls behind object-typed parameters.
 */
using System;
using System.Collections;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Licensing
{
    internal partial class BigIntegerProvider : LicenseProvider
    {
        /// <summary>
        /// Each wrapper casts its object arguments to the concrete type, so passing the wrong type
        /// throws InvalidCastException at the cast.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void WriteToStream(object e, object i, int k, int m) { ((Stream)e).Write((byte[])i, k, m); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void FlushCryptoStream(object e) { ((CryptoStream)e).FlushFinalBlock(); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ToByteArray(object e) { return ((MemoryStream)e).ToArray(); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CloseStream(object e) { ((Stream)e).Close(); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ToBase64(object e) { return Convert.ToBase64String((byte[])e); }
        /// <summary>
        /// Constant predicates that return the same value on every call.
        /// </summary>
        internal static bool AlwaysTrue() { return true; }
        internal static bool AlwaysFalse() { return false; }
        /// <summary>
        /// Holds the key names used by SignatureProvider and LicenseContainer, as static fields
        /// shared by all code in the class.
        /// </summary>
        internal class FieldNames
        {
            internal static string KeyHeader; internal static string KeyLicensee; internal static string KeyProduct; internal static string KeyEdition; internal static string KeyIssued;
            internal static string KeyExpires; internal static string KeySeats; internal static string KeyFeatures; internal static string KeyChecksum; internal static string KeySignature;
            internal static string KeyTrial; internal static string KeyDefaultValue; internal static string KeyMachine; internal static string KeyName; internal static string KeyEmail;
            internal static string KeyCompany; internal static string KeyCountry; internal static string KeyPhone; internal static string KeyAddress; internal static string KeyNotes;
            internal static string KeyReference; internal static string KeyVendor; internal static string KeyLocale; internal static string KeyLanguage; internal static string KeyMajorVersion;
            internal static string KeyMinorVersion; internal static string KeyRevision; internal static string KeyBuild; internal static string KeyHardwareId; internal static string KeyStartDate;
            internal static string KeyEndDate; internal static string KeyNote; internal static string KeyAlgorithm; internal static string KeyVerifier;
            /// <summary>
            /// The instance constructor sets no fields, because all the keys live in static fields.
            /// </summary>
            public FieldNames()
            {
                Startup.Bootstrapper.Initialize();
            }
            /// <summary>
            /// Runs once, before any key field is first read. Load and Save therefore compare and
            /// write keys that are already filled.
            /// </summary>
            static FieldNames()
            {
                Startup.Bootstrapper.Initialize();
                // Each key gets its own integer argument. If DecryptStringBlock throws here, the
                // type initializer fails and every later use of FieldNames fails with it.
                KeyHeader = ResourceStrings.MemoryAccessor.DecryptStringBlock(402456); KeyLicensee = ResourceStrings.MemoryAccessor.DecryptStringBlock(402506); KeyProduct = ResourceStrings.MemoryAccessor.DecryptStringBlock(402522); KeyEdition = ResourceStrings.MemoryAccessor.DecryptStringBlock(402560); KeyIssued = ResourceStrings.MemoryAccessor.DecryptStringBlock(402592);
                KeyExpires = ResourceStrings.MemoryAccessor.DecryptStringBlock(402630); KeySeats = ResourceStrings.MemoryAccessor.DecryptStringBlock(402672); KeyFeatures = ResourceStrings.MemoryAccessor.DecryptStringBlock(402714); KeyChecksum = ResourceStrings.MemoryAccessor.DecryptStringBlock(402752); KeySignature = ResourceStrings.MemoryAccessor.DecryptStringBlock(402790);
                KeyTrial = ResourceStrings.MemoryAccessor.DecryptStringBlock(402836); KeyDefaultValue = ResourceStrings.MemoryAccessor.DecryptStringBlock(402870); KeyMachine = ResourceStrings.MemoryAccessor.DecryptStringBlock(402932); KeyName = ResourceStrings.MemoryAccessor.DecryptStringBlock(402964); KeyEmail = ResourceStrings.MemoryAccessor.DecryptStringBlock(402990);
                KeyCompany = ResourceStrings.MemoryAccessor.DecryptStringBlock(403020); KeyCountry = ResourceStrings.MemoryAccessor.DecryptStringBlock(403044); KeyPhone = ResourceStrings.MemoryAccessor.DecryptStringBlock(403082); KeyAddress = ResourceStrings.MemoryAccessor.DecryptStringBlock(403114); KeyNotes = ResourceStrings.MemoryAccessor.DecryptStringBlock(403156);
                KeyReference = ResourceStrings.MemoryAccessor.DecryptStringBlock(403192); KeyVendor = ResourceStrings.MemoryAccessor.DecryptStringBlock(403230); KeyLocale = ResourceStrings.MemoryAccessor.DecryptStringBlock(403264); KeyLanguage = ResourceStrings.MemoryAccessor.DecryptStringBlock(403300); KeyMajorVersion = ResourceStrings.MemoryAccessor.DecryptStringBlock(403328);
                KeyMinorVersion = ResourceStrings.MemoryAccessor.DecryptStringBlock(403334); KeyRevision = ResourceStrings.MemoryAccessor.DecryptStringBlock(403340); KeyBuild = ResourceStrings.MemoryAccessor.DecryptStringBlock(403346); KeyHardwareId = ResourceStrings.MemoryAccessor.DecryptStringBlock(403352); KeyStartDate = ResourceStrings.MemoryAccessor.DecryptStringBlock(403358);
                KeyEndDate = ResourceStrings.MemoryAccessor.DecryptStringBlock(403364); KeyNote = ResourceStrings.MemoryAccessor.DecryptStringBlock(403370); KeyAlgorithm = ResourceStrings.MemoryAccessor.DecryptStringBlock(403376); KeyVerifier = ResourceStrings.MemoryAccessor.DecryptStringBlock(403384);
            }
        }
        /// <summary>
        /// Carries eight licence values (version parts, build, hardware id, start and end date,
        /// note) and converts them to and from an encrypted Base64 string.
        /// </summary>
        internal class SignatureProvider
        {
            /// <summary>
            /// buffer is the working text while Save builds its output, and holds the Base64 result
            /// after Save returns.
            /// </summary>
            internal DateTime StartDate; internal DateTime EndDate; internal int MajorVersion; internal int MinorVersion; internal int Revision; internal ulong HardwareId; internal int Build; internal string Note; private string buffer;
            public SignatureProvider()
            {
                Startup.Bootstrapper.Initialize();
                // Both dates keep only the year, month and day, so the time of day is midnight.
                StartDate = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);
                EndDate = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);
                // Revision starts at 1 and the other numbers at 0. A Load that lacks those keys
                // keeps these values.
                Revision = 1;
                Note = "";
                buffer = "";
            }
            /// <summary>
            /// Decrypts Base64 text e using key i and IV k, then copies known key/value pairs into
            /// the fields. Only errors raised while parsing the pairs give false. Bad Base64 or a
            /// failed decrypt throws out of the method.
            /// </summary>
            internal bool Load(string e, byte[] i, byte[] k)
            {
                byte[] m = Convert.FromBase64String(e);
                RijndaelManaged n = new RijndaelManaged();
                n.Mode = CipherMode.CBC;
                // Uses RijndaelManaged's default padding. A wrong key or IV usually makes
                // FlushFinalBlock throw on bad padding.
                ICryptoTransform s = n.CreateDecryptor(i, k);
                MemoryStream x = new MemoryStream();
                CryptoStream ac = new CryptoStream(x, s, CryptoStreamMode.Write);
                ac.Write(m, 0, m.Length);
                ac.FlushFinalBlock();
                byte[] @as = x.ToArray();
                x.Close();
                ac.Close();
                // The plain bytes are read as UTF-16 little-endian, the same encoding Save uses to
                // produce them.
                e = Encoding.Unicode.GetString(@as, 0, @as.Length);
                try
                {
                    // Even entries are keys and odd entries their values. For "a|1|b" there are
                    // three parts, the loop runs once, and the trailing "b" is ignored.
                    string[] by = e.Split('|');
                    // Unknown keys are skipped, and a repeated key overwrites the earlier value.
                    // Fields set before a parse failure keep their new values even though the
                    // method returns false.
                    for (int ch = 0; ch < by.Length / 2; ch++)
                    {
                        if (by[ch * 2] == FieldNames.KeyMajorVersion)
                        {
                            MajorVersion = ParseInt(by[ch * 2 + 1]);
                        }
                        else if (by[ch * 2] == FieldNames.KeyMinorVersion)
                        {
                            MinorVersion = ParseInt(by[ch * 2 + 1]);
                        }
                        else if (by[ch * 2] == FieldNames.KeyRevision)
                        {
                            Revision = ParseInt(by[ch * 2 + 1]);
                        }
                        else if (by[ch * 2] == FieldNames.KeyBuild)
                        {
                            Build = ParseInt(by[ch * 2 + 1]);
                        }
                        else if (by[ch * 2] == FieldNames.KeyHardwareId)
                        {
                            HardwareId = ParseULong(by[ch * 2 + 1]);
                        }
                        else if (by[ch * 2] == FieldNames.KeyStartDate)
                        {
                            StartDate = ParseDate(by[ch * 2 + 1]);
                        }
                        else if (by[ch * 2] == FieldNames.KeyEndDate)
                        {
                            EndDate = ParseDate(by[ch * 2 + 1]);
                        }
                        else if (by[ch * 2] == FieldNames.KeyNote)
                        {
                            Note = by[ch * 2 + 1];
                        }
                    }
                }
                catch
                {
                    // Catches FormatException and OverflowException from Convert, and out-of-range
                    // errors from ParseDate.
                    return false;
                }
                return true;
            }
            /// <summary>
            /// True only when e equals one fixed decrypted string; the comparison is ordinal and
            /// case-sensitive.
            /// </summary>
            internal bool IsMarker(string e)
            {
                if (e == ResourceStrings.MemoryAccessor.DecryptStringBlock(403390))
                {
                    return true;
                }
                return false;
            }
            /// <summary>
            /// Convert.ToInt32 and Convert.ToUInt64 throw on text that is not numeric or is out of
            /// range. Load relies on these throws to return false.
            /// </summary>
            internal int ParseInt(string e) { return Convert.ToInt32(e); }
            internal ulong ParseULong(string e) { return Convert.ToUInt64(e); }
            /// <summary>
            /// Expects at least eight characters: four for the year, then two for the month, then
            /// two for the day. For "00010203" that gives year 1, month 2, day 3. Shorter text or
            /// an invalid day throws.
            /// </summary>
            internal DateTime ParseDate(string e)
            {
                string i = e.Substring(0, 4);
                string k = e.Substring(4, 2);
                string m = e.Substring(6, 2);
                return new DateTime(Convert.ToInt32(i), Convert.ToInt32(k), Convert.ToInt32(m));
            }
            /// <summary>
            /// Serializes the fields in a fixed order, encrypts them with key e and IV i, and
            /// returns the Base64 text. That text is also left in buffer.
            /// </summary>
            internal string Save(byte[] e, byte[] i)
            {
                // Clearing buffer first lets AppendKey leave out the separator before the first
                // key.
                buffer = "";
                AppendKey(FieldNames.KeyMajorVersion);
                AppendValue(MajorVersion);
                AppendKey(FieldNames.KeyMinorVersion);
                AppendValue(MinorVersion);
                AppendKey(FieldNames.KeyRevision);
                AppendValue(Revision);
                AppendKey(FieldNames.KeyBuild);
                AppendValue(Build);
                AppendKey(FieldNames.KeyHardwareId);
                AppendValue(HardwareId);
                AppendKey(FieldNames.KeyStartDate);
                AppendValue(StartDate);
                AppendKey(FieldNames.KeyEndDate);
                AppendValue(EndDate);
                AppendKey(FieldNames.KeyNote);
                // A null Note fails the `is string` test in AppendValue and makes Save throw.
                AppendValue(Note);
                // UTF-16 bytes matching the decoding in Load.
                byte[] k = Encoding.Unicode.GetBytes(buffer);
                RijndaelManaged m = new RijndaelManaged();
                m.Mode = CipherMode.CBC;
                // Same cipher setup as Load. Output from this method can only be loaded back with
                // the same key and IV.
                ICryptoTransform n = m.CreateEncryptor(e, i);
                MemoryStream s = new MemoryStream();
                CryptoStream x = new CryptoStream(s, n, CryptoStreamMode.Write);
                x.Write(k, 0, k.Length);
                x.FlushFinalBlock();
                byte[] ac = s.ToArray();
                s.Close();
                x.Close();
                buffer = Convert.ToBase64String(ac);
                return buffer;
            }
            /// <summary>
            /// Adds a separator before every key except the first, so the text never starts with
            /// one.
            /// </summary>
            internal void AppendKey(string e)
            {
                if (buffer.Length > 0)
                {
                    buffer += ResourceStrings.MemoryAccessor.DecryptStringBlock(403396);
                }
                buffer = buffer + e;
            }
            /// <summary>
            /// Always writes a separator first, then formats the value by its runtime type: int,
            /// DateTime, ulong or string. Any other type, including null, throws.
            /// </summary>
            internal void AppendValue(object e)
            {
                buffer = buffer + ResourceStrings.MemoryAccessor.DecryptStringBlock(403402);
                if (e is int)
                {
                    buffer += ((int)e).ToString();
                    return;
                }
                if (e is DateTime)
                {
                    // A date is written as year, month and day joined with no separators. Each
                    // part is formatted with its own decrypted format string.
                    buffer = buffer + ((DateTime)e).Year.ToString(ResourceStrings.MemoryAccessor.DecryptStringBlock(403408)) + ((DateTime)e).Month.ToString(ResourceStrings.MemoryAccessor.DecryptStringBlock(403416)) + ((DateTime)e).Day.ToString(ResourceStrings.MemoryAccessor.DecryptStringBlock(403424));
                    return;
                }
                if (e is ulong)
                {
                    // The ulong is tested after int, so an int value never lands here. A
                    // HardwareId goes through this branch.
                    buffer += ((ulong)e).ToString();
                    return;
                }
                if (e is string)
                {
                    buffer += e.ToString();
                    return;
                }
                throw new Exception(ResourceStrings.MemoryAccessor.DecryptStringBlock(403432));
            }
        }
        private partial class LicenseContainer
        {
            /// <summary>
            /// Fields of the container. Their meaning comes only from how the rest of the class
            /// uses them.
            /// </summary>
            internal string Name; internal ArrayList Items; internal bool Flag1; internal bool Flag2; internal bool Flag3;
            internal bool Flag4; internal bool Flag5; internal string Text1; internal bool Flag6; internal bool Flag7;
            internal bool Flag8; internal bool Flag9; internal bool Flag10; internal bool Flag11; internal bool Flag12;
            internal string Text2; internal bool Flag13; internal bool Flag14; internal bool Flag15; internal string Text3;
            internal string DefaultValue; internal int Count1; internal int Count2; internal bool Flag16; internal bool Limit1Enabled;
            internal int Limit1; internal bool DateLimitEnabled; internal DateTime DateLimit; internal bool Limit2Enabled; internal int Limit2;
            internal bool Limit3Enabled; internal int Limit3; internal bool Limit4Enabled; internal int Limit4; internal bool Limit5Enabled;
            internal int Limit5; internal bool Flag17; internal bool Feature1; internal bool Feature2; internal bool Feature3;
            internal bool Feature4; internal bool Feature5; internal bool Feature6; internal bool Feature7; internal bool Feature8;
            internal bool Feature9; internal bool Feature10; internal bool Feature11; internal bool Feature12; internal bool Feature13;
            internal string Message1; internal string Message2; internal string Message3; internal string Message4; internal string Message5;
            internal string Message6; internal string Message7; internal string Message8; internal string Message9; internal string Message10;
            internal Hashtable Properties;
            /// <summary>
            /// Sets the defaults: several flags and most Feature fields on, the numeric limits
            /// given fixed values, message texts decrypted, and empty Items and Properties
            /// collections.
            /// </summary>
            public LicenseContainer()
            {
                Startup.Bootstrapper.Initialize();
                Name = "";
                Items = new ArrayList();
                Flag1 = true;
                Flag2 = true;
                Text1 = "";
                Flag7 = true;
                Flag10 = true;
                Text2 = "";
                Flag13 = true;
                Text3 = ResourceStrings.MemoryAccessor.DecryptStringBlock(403468);
                // DefaultValue shares its text with the FieldNames.KeyDefaultValue key, so
                // FieldNames must be initialized first.
                DefaultValue = FieldNames.KeyDefaultValue;
                Count1 = 5;
                Limit1 = 31;
                // DateLimit is one day after the moment of construction, time of day included.
                DateLimit = DateTime.Now.AddDays(1);
                Limit2 = 20;
                Limit3 = 10;
                Limit4 = 60;
                Limit5 = 1;
                Feature1 = true;
                Feature2 = true;
                Feature3 = true;
                Feature4 = true;
                Feature5 = true;
                Feature6 = true;
                Feature7 = true;
                Feature8 = true;
                Feature9 = true;
                Feature10 = true;
                Feature11 = true;
                Feature12 = true;
                Message1 = ResourceStrings.MemoryAccessor.DecryptStringBlock(403486);
                Message2 = ResourceStrings.MemoryAccessor.DecryptStringBlock(403798);
                Message3 = ResourceStrings.MemoryAccessor.DecryptStringBlock(404020);
                Message4 = ResourceStrings.MemoryAccessor.DecryptStringBlock(404448);
                Message5 = ResourceStrings.MemoryAccessor.DecryptStringBlock(404718);
                Message6 = ResourceStrings.MemoryAccessor.DecryptStringBlock(404892);
                Message7 = ResourceStrings.MemoryAccessor.DecryptStringBlock(405226);
                Message8 = ResourceStrings.MemoryAccessor.DecryptStringBlock(405280);
                Message9 = "";
                Message10 = ResourceStrings.MemoryAccessor.DecryptStringBlock(405442);
                Properties = new Hashtable();
            }
            /// <summary>
            /// Reads blob e as a four-byte little-endian Int32 length L, then L bytes, then every
            /// remaining byte. It passes the remaining bytes and then the L bytes to
            /// VerifySignature, using a verifier built from a decrypted XML string.
            /// </summary>
            internal bool Verify(byte[] e)
            {
                try
                {
                    MemoryStream i = new MemoryStream(e);
                    BinaryReader k = new BinaryReader(i);
                    i.Position = 0;
                    // ReadBytes returns fewer bytes if the stream ends early. A negative L throws,
                    // which is caught and gives false.
                    byte[] m = k.ReadBytes(k.ReadInt32());
                    // Example: a 100-byte blob with L = 64 gives 64 bytes in m and 100 − 4 − 64 =
                    // 32 bytes in n.
                    byte[] n = k.ReadBytes((int)(i.Length - 4 - m.Length));
                    k.Close();
                    if (BigIntegerProvider.VerifySignature(BigIntegerProvider.CreateVerifierFromXml(ResourceStrings.MemoryAccessor.DecryptStringBlock(405464)), n, m))
                    {
                        return true;
                    }
                    return false;
                }
                catch
                {
                    // Any exception, whether from a truncated blob, bad XML or the verify call, is
                    // reported as a failed check rather than thrown.
                    return false;
                }
            }
        }
    }
}
