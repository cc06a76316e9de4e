/*
 * Builds a hardware key code from up to six machine sources chosen by the flags, in a fixed order:
 * processor, serial number, MAC address, system identifier, WMI search and base board. Each
 * enabled source's text is encoded as UTF-16 and hashed with MD5, and two digest bytes are
 * appended as a group of hex digits. A disabled source instead hashes the code built so far, so
 * its group depends on every earlier group. Groups are separated by hyphens, with none after the
 * last.
 */
namespace Licensing {
    partial class BigIntegerProvider : System.ComponentModel.LicenseProvider {
        internal static string ComputeKeyCode(bool useSerialNumber, bool useMacAddress, bool useSystemIdentifier, bool useWmiSearch, bool useProcessorId, bool useBaseBoard) {
            string result;
            System.Security.Cryptography.MD5 md5;
            byte[] processorHash, serialHash, serialFallbackHash, macHash, macFallbackHash, systemHash, systemFallbackHash, searchHash, searchFallbackHash, boardHash, boardFallbackHash;
            string keyCode;
            // All building happens while holding the lock on HashLock, so concurrent callers of
            // this method run one at a time; a new MD5 instance is created on each call.
            lock (HashLock) {
                result = "";
                md5 = new System.Security.Cryptography.MD5CryptoServiceProvider();
                if (useProcessorId) {
                    processorHash = md5.ComputeHash(System.Text.Encoding.Unicode.GetBytes(GetProcessorId()));
                    // Bytes 3 and 11 of the 16-byte digest are each formatted "X2" as two
                    // uppercase, zero-padded hex digits; for example 0x0A and 0xF3 give "0AF3-".
                    // Every enabled source uses these same two byte positions.
                    result = processorHash[3].ToString("X2");
                    result += processorHash[11].ToString("X2") + "-";
                } else {
                    // With the processor source off, the code starts with this fixed text instead
                    // of a hashed group, and the next fallback hashes this text.
                    result = "000000";
                }
                if (useSerialNumber) {
                    serialHash = md5.ComputeHash(System.Text.Encoding.Unicode.GetBytes(GetWmiSerialNumber()));
                    result += serialHash[3].ToString("X2");
                    result += serialHash[11].ToString("X2") + "-";
                } else {
                    // A fallback hashes the accumulated code, so its group is the same for the
                    // same flags and earlier groups but changes whenever any earlier group
                    // changes. Each fallback reads its own pair of byte positions.
                    serialFallbackHash = md5.ComputeHash(System.Text.Encoding.Unicode.GetBytes(result));
                    result += serialFallbackHash[6].ToString("X2");
                    result += serialFallbackHash[7].ToString("X2") + "-";
                }
                if (useMacAddress) {
                    macHash = md5.ComputeHash(System.Text.Encoding.Unicode.GetBytes(GetMacAddressFromAdapters()));
                    result += macHash[3].ToString("X2");
                    result += macHash[11].ToString("X2") + "-";
                } else {
                    macFallbackHash = md5.ComputeHash(System.Text.Encoding.Unicode.GetBytes(result));
                    result += macFallbackHash[15].ToString("X2");
                    result += macFallbackHash[7].ToString("X2") + "-";
                }
                if (useSystemIdentifier) {
                    systemHash = md5.ComputeHash(System.Text.Encoding.Unicode.GetBytes(GetWmiSystemIdentifier()));
                    result += systemHash[3].ToString("X2");
                    result += systemHash[11].ToString("X2") + "-";
                } else {
                    systemFallbackHash = md5.ComputeHash(System.Text.Encoding.Unicode.GetBytes(result));
                    result += systemFallbackHash[2].ToString("X2");
                    result += systemFallbackHash[14].ToString("X2") + "-";
                }
                if (useWmiSearch) {
                    searchHash = md5.ComputeHash(System.Text.Encoding.Unicode.GetBytes(GetIdentifierFromWmiSearch()));
                    result += searchHash[3].ToString("X2");
                    result += searchHash[11].ToString("X2") + "-";
                } else {
                    searchFallbackHash = md5.ComputeHash(System.Text.Encoding.Unicode.GetBytes(result));
                    result += searchFallbackHash[1].ToString("X2");
                    result += searchFallbackHash[9].ToString("X2") + "-";
                }
                if (useBaseBoard) {
                    boardHash = md5.ComputeHash(System.Text.Encoding.Unicode.GetBytes(GetBaseBoardSerial()));
                    result += boardHash[3].ToString("X2");
                    // The board group is the last one, so no hyphen follows it and the code ends
                    // in hex digits.
                    result += boardHash[11].ToString("X2");
                } else {
                    boardFallbackHash = md5.ComputeHash(System.Text.Encoding.Unicode.GetBytes(result));
                    result += boardFallbackHash[6].ToString("X2");
                    result += boardFallbackHash[8].ToString("X2");
                }
                keyCode = result;
            }
            return keyCode;
        }
    }
}
