/*
 * Hands out the program's licence only when a licence file in the application data folder passes a
 * signature check, and holds helpers for hashing key text, spotting older Windows versions and
 * unsigned multi-word arithmetic. GetLicense reads the file under LicenseLock and asks
 * LicenseContainer.Verify about its bytes, and the licence it returns carries the file path as its
 * key. BigNumber keeps 32-bit words least significant first with a count of words in use,
 * normalizes that count before comparing, and relies on BigNumberOps for division, multiplication
 * and shifts. ModularArithmetic builds a wrapped difference from Subtract and the remainder
 * operator.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using Startup;

namespace Licensing
{
    internal partial class BigIntegerProvider : LicenseProvider
    {
        static BigIntegerProvider()
        {
            // Bootstrapper.Initialize runs before the locks exist, so it cannot rely on
            // LicenseLock or HashLock.
            Bootstrapper.Initialize();
            LicenseLock = new object();
            HashLock = new object();
            LicenseKey = "";
        }

        /// <summary>
        /// The licence file in the application data folder. It is written only by an activation
        /// whose file passed Verify.
        /// </summary>
        internal static string LicenseFilePath
        {
            // The name is the product name plus ".license", so each product build looks for its
            // own file.
            get { return Path.Combine(Automation.Common.Routines.GetApplicationPath(), Automation.Common.Routines.GetProductName(false) + ".license"); }
        }

        /// <summary>
        /// Hands out a licence only for a licence file whose signature LicenseContainer.Verify
        /// accepts; otherwise null, or a LicenseException when exceptions are allowed.
        /// </summary>
        public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions)
        {
            // The existence check and the read share one lock, so two callers never check and read
            // the file at the same time.
            lock (LicenseLock)
            {
                string path = LicenseFilePath;
                if (File.Exists(path) && IsSignedLicense(ReadAllBytes(path)))
                {
                    return new ProviderLicense(path);
                }
            }
            // Throwing happens after the lock is released, so a caller catching LicenseException
            // holds no lock.
            if (allowExceptions)
            {
                throw new LicenseException(type, instance);
            }
            return null;
        }

        internal static bool IsSignedLicense(byte[] data)
        {
            return new LicenseContainer().Verify(data);
        }

        /// <summary>
        /// Turns a key text into an MD5 digest written as 32 hexadecimal characters, so the
        /// hardware keys always have the 8 characters they format.
        /// </summary>
        internal static string DecryptString(string text)
        {
            // MD5 always gives 16 bytes, and X2 writes each as two uppercase hex digits, so the
            // result is always 32 characters. Encoding.Unicode is UTF-16 little-endian, so "ab"
            // hashes 4 bytes, and a null text hashes the same as an empty one.
            using (MD5 md5 = new MD5CryptoServiceProvider())
            {
                StringBuilder builder = new StringBuilder();
                foreach (byte b in md5.ComputeHash(Encoding.Unicode.GetBytes(text ?? "")))
                {
                    builder.Append(b.ToString("X2"));
                }
                return builder.ToString();
            }
        }

        /// <summary>
        /// Windows before Vista (or the 9x line), where there is no user account control.
        /// </summary>
        internal static bool IsLegacyWindows()
        {
            OperatingSystem os = Environment.OSVersion;
            // Vista is NT 6.0, so XP at 5.1 counts as legacy and anything from 6.0 on does not.
            return os.Platform == PlatformID.Win32Windows || (os.Platform == PlatformID.Win32NT && os.Version.Major < 6);
        }

        internal class ProviderLicense : License
        {
            private readonly string key;

            public ProviderLicense(string key)
            {
                this.key = key;
            }

            public override string LicenseKey
            {
                get { return key; }
            }

            public override void Dispose()
            {
            }
        }

        internal class RsaSignatureVerifier
        {
            /// <summary>
            /// FromXmlString must load the public key before CheckSignature, or VerifyData checks
            /// against the provider's own generated key and the check fails.
            /// </summary>
            private readonly RSACryptoServiceProvider rsa = new RSACryptoServiceProvider();

            public void FromXmlString(string xml)
            {
                rsa.FromXmlString(xml);
            }

            public bool CheckSignature(byte[] data, HashAlgorithm hash, byte[] signature)
            {
                return rsa.VerifyData(data, hash, signature);
            }
        }

        internal class ResultEventArgs : EventArgs
        {
        }

        /// <summary>
        /// Unsigned multi-word integer that BigNumberOps works on: Data holds 32-bit words, least
        /// significant first, and Length counts the words in use (at least one).
        /// </summary>
        private partial class BigNumber
        {
            /// <summary>
            /// Compare uses these values as its result: Positive when left is larger, Negative when
            /// it is smaller.
            /// </summary>
            internal enum Sign { Negative = -1, Zero = 0, Positive = 1 }

            internal uint[] Data;
            internal uint Length;

            public BigNumber(Sign sign, uint length)
            {
                Data = new uint[length];
                Length = length;
            }

            public BigNumber(BigNumber value) : this(value, value.Length)
            {
            }

            /// <summary>
            /// length is the capacity and must be at least value.Length, or Array.Copy throws. The
            /// words above value.Length stay zero, so Length still counts only the copied words.
            /// </summary>
            public BigNumber(BigNumber value, uint length)
            {
                Data = new uint[length];
                Array.Copy(value.Data, Data, value.Length);
                Length = value.Length;
            }

            public static implicit operator BigNumber(uint value)
            {
                BigNumber number = new BigNumber(Sign.Positive, 1);
                number.Data[0] = value;
                return number;
            }

            /// <summary>
            /// A negative int has no unsigned value, so it is refused here instead of wrapping
            /// around to a huge uint.
            /// </summary>
            public static implicit operator BigNumber(int value)
            {
                if (value < 0)
                {
                    throw new ArgumentOutOfRangeException("value");
                }
                return (uint)value;
            }

            /// <summary>
            /// Drops zero words from the top so that equal values have equal Length. Compare and
            /// operator == depend on this, because both go by Length first.
            /// </summary>
            internal void Normalize()
            {
                while (Length > 1 && Data[Length - 1] == 0)
                {
                    Length--;
                }
                if (Length == 0)
                {
                    Length = 1;
                }
            }

            internal static Sign Compare(BigNumber left, BigNumber right)
            {
                // Both operands are normalized in place, so comparing also trims the callers'
                // Length fields.
                left.Normalize();
                right.Normalize();
                if (left.Length != right.Length)
                {
                    // After normalizing, more words in use means a larger value, because the top
                    // word is non-zero.
                    return left.Length > right.Length ? Sign.Positive : Sign.Negative;
                }
                for (long i = left.Length - 1; i >= 0; i--)
                {
                    if (left.Data[i] != right.Data[i])
                    {
                        return left.Data[i] > right.Data[i] ? Sign.Positive : Sign.Negative;
                    }
                }
                return Sign.Zero;
            }

            /// <summary>
            /// left - right for left not below right.
            /// </summary>
            private static BigNumber Subtract(BigNumber left, BigNumber right)
            {
                BigNumber result = new BigNumber(Sign.Positive, left.Length);
                long borrow = 0;
                for (uint i = 0; i < left.Length; i++)
                {
                    // The borrow is carried across words. For example, a left word of 0 minus a
                    // right word of 1 gives diff -1, so borrow becomes 1 and the stored word is -1
                    // + 2^32 = 0xFFFFFFFF. Words beyond right.Length are taken as 0.
                    long diff = (long)left.Data[i] - (i < right.Length ? right.Data[i] : 0) - borrow;
                    borrow = diff < 0 ? 1 : 0;
                    result.Data[i] = (uint)(diff + (borrow << 32));
                }
                result.Normalize();
                return result;
            }

            public static BigNumber operator %(BigNumber dividend, BigNumber divisor)
            {
                return BigNumberOps.Divide(dividend, divisor)[1];
            }

            public static uint operator %(BigNumber dividend, uint divisor)
            {
                ulong remainder = 0;
                for (long i = dividend.Length - 1; i >= 0; i--)
                {
                    // The remainder stays below divisor, which fits in 32 bits, so the shift fits
                    // in a ulong. For words [1, 1] (2^32 + 1) mod 10: the top word gives 1, then
                    // (1 << 32 | 1) % 10 = 7. A divisor of 0 throws DivideByZeroException.
                    remainder = ((remainder << 32) | dividend.Data[i]) % divisor;
                }
                return (uint)remainder;
            }

            public static BigNumber operator *(BigNumber left, BigNumber right)
            {
                // A product of an n-word number and an m-word number never needs more than n + m
                // words, so this buffer always fits the result before it is normalized.
                BigNumber result = new BigNumber(Sign.Positive, left.Length + right.Length);
                BigNumberOps.Multiply(left.Data, 0, left.Length, right.Data, 0, right.Length, result.Data, 0);
                result.Normalize();
                return result;
            }

            public static BigNumber operator <<(BigNumber number, int bits)
            {
                return BigNumberOps.ShiftLeft(number, bits);
            }

            public static BigNumber operator >>(BigNumber number, int bits)
            {
                return BigNumberOps.ShiftRight(number, bits);
            }

            public static bool operator ==(BigNumber number, uint value)
            {
                number.Normalize();
                // Normalizing first lets a zero with spare top words still equal 0u.
                return number.Length == 1 && number.Data[0] == value;
            }

            public static bool operator !=(BigNumber number, uint value)
            {
                return !(number == value);
            }

            public override bool Equals(object obj)
            {
                BigNumber other = obj as BigNumber;
                return other != null && Compare(this, other) == Sign.Zero;
            }

            public override int GetHashCode()
            {
                // Only the lowest word is hashed, so numbers that Equals finds equal always share
                // a hash code, whatever their capacity.
                return (int)Data[0];
            }

            /// <summary>
            /// Arithmetic modulo a fixed modulus.
            /// </summary>
            internal class ModularArithmetic
            {
                private readonly BigNumber modulus;

                public ModularArithmetic(BigNumber modulus)
                {
                    this.modulus = modulus;
                }

                /// <summary>
                /// (left - right) mod modulus, in the range [0, modulus).
                /// </summary>
                public BigNumber Difference(BigNumber left, BigNumber right)
                {
                    // When left is at least right, the plain difference only needs reducing modulo
                    // the modulus.
                    if (Compare(left, right) != Sign.Negative)
                    {
                        return Subtract(left, right) % modulus;
                    }
                    BigNumber rest = Subtract(right, left) % modulus;
                    // Otherwise the result is the modulus minus (right - left) mod modulus. For
                    // modulus 7, left 2 and right 5: 3 % 7 = 3 and 7 - 3 = 4, which is (2 - 5) mod
                    // 7. A remainder of 0 is returned as it is, so the result never equals the
                    // modulus.
                    return rest == 0u ? rest : Subtract(modulus, rest);
                }
            }
        }
    }
}
