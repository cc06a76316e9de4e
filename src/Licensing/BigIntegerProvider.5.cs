#pragma warning disable 1591

namespace Licensing
{
    using System;
    using System.CodeDom.Compiler;
    using System.Runtime.InteropServices;
    using Startup;

    internal partial class BigIntegerProvider : System.ComponentModel.LicenseProvider
    {
        internal struct HandlePair
        {
            public IntPtr Handle;
            public FixedNameBuffer Start;
            public FixedNameBuffer End;
            public int Count;
        }

        internal struct FirmwareTableHeader
        {
            public IntPtr          Handle;
            public int             Id;
            [MarshalAs (UnmanagedType.ByValTStr, SizeConst=260)]
            public string          Path;
            [MarshalAs (UnmanagedType.ByValTStr, SizeConst=132)]
            public string          Label;
            public uint            DataLength;
            [MarshalAs (UnmanagedType.ByValArray, SizeConst=8)]
            public byte[]          Data;
            public int             Index;
            public uint            Size;
            public uint            Offset;
            public IntPtr          Context;
            public HandlePair Start;
            public HandlePair Middle;
            public HandlePair End;
            public bool            HasPicture;
            public HandlePair Lower;
            public HandlePair Upper;
            public int             Width;
            public int             Height;
        }

        internal struct FixedNameBuffer
        {
            [MarshalAs (UnmanagedType.ByValTStr, SizeConst=16)]
            public string ShortName;
        }

        [GeneratedCode("wsdl", "2.0.50727.42")]
        internal delegate void ResultEventHandler(object sender, ResultEventArgs e);

        private partial class BigNumber
        {
            private sealed partial class BigNumberOps
            {
                public static BigNumber[] DivideByWord(BigIntegerProvider.BigNumber number, uint divisor)
                {
                    BigNumber m_this = new BigNumber(Sign.Positive, number.Length);

                    ulong tmpl = 0;
                    uint j = number.Length;
                    while (j-- > 0)
                    {
                        tmpl <<= 32;
                        tmpl |= number.Data[j];
                        m_this.Data[j] = (uint)(tmpl / divisor);
                        tmpl %= divisor;
                    }

                    m_this.Normalize();
                    BigNumber r = (BigNumber)(uint)tmpl;
                    return new BigNumber[] { m_this, r };
                }

                public static BigNumber[] Divide(BigIntegerProvider.BigNumber dividend, BigIntegerProvider.BigNumber divisor)
                {
                    if (Compare(dividend, divisor) == Sign.Negative)
                    {
                        return new BigNumber[] { (BigNumber)0, new BigNumber(dividend) };
                    }

                    dividend.Normalize();
                    divisor.Normalize();

                    // if divisor (v) is only one digit, use simple division algorithm
                    if (divisor.Length == 1)
                    {
                        return DivideByWord(dividend, divisor.Data[0]);
                    }

                    uint n = dividend.Length + 1;
                    
                    int m = (int)divisor.Length + 1;
                    uint z = Bit31Mask;
                    uint f = divisor.Data[divisor.Length - 1];
                    int qIndex = (int)(dividend.Length - divisor.Length);

                    // Normalize by shifting divisor (v) left just enough so that its high-order
                    // bit is on, and shift the dividend (u) left the same amount. We may have
                    // to append a high-order digit on the dividend; we do that unconditionally.
            
                    // calculate shift
                    int shift = 0;
                    while (z != 0 && (f & z) == 0) 
                    {
                        shift++; z >>= 1;
                    }

                    BigNumber q = new BigNumber(Sign.Positive, dividend.Length - divisor.Length + 1);

                    BigIntegerProvider.BigNumber u = dividend << shift;
                    uint[] mtempU = u.Data;
                    divisor <<= shift;

                    int mid = (int)(n - divisor.Length);
                    int j = (int)n - 1;

                    uint k = divisor.Data[divisor.Length - 1];
                    ulong d2 = divisor.Data[divisor.Length - 2];

                    while (mid > 0)
                    {
                        ulong Qg = ((ulong)mtempU[j] << 32) + (uint)(mtempU[j - 1]);
                        ulong Qh = Qg / (ulong)k;
                        ulong Qr = Qg % (ulong)k;

                        // Fix estimates
                        do
                        {
                            if (Qh != 0x100000000UL && Qh * d2 <= ((Qr << 32) + mtempU[j - 2]))
                                break;
                            Qh--;
                            Qr += (uint)k;
                        } while (Qr < 0x100000000UL);

                        // Subtract
                        int   u_id = j - m + 1;
                        ulong p = 0;

                        for (uint id = 0; id < m; id++, u_id++)
                        {
                            p += ((ulong)divisor.Data[id]) * (uint)Qh;

                            uint save = mtempU[u_id];
                            mtempU[u_id] -= (uint)p;
                            p >>= 32;

                            if (mtempU[u_id] > save)
                            {
                                p++;
                            }
                        }

                        u_id = j - m + 1;

                        if (p != 0)
                        {
                            Qh--;

                            ulong tmpl = 0;
                            for (uint id = 0; id < m; id++, u_id++)
                            {
                                tmpl = (ulong)mtempU[u_id] + divisor.Data[id] + tmpl;
                                mtempU[u_id] = (uint)tmpl;
                                tmpl >>= 32;
                            }
                        }

                        q.Data[qIndex--] = (uint)Qh; j--;
                        mid--;
                    }

                    q.Normalize();
                    u.Normalize();

                    BigNumber[] m_this = new BigNumber[] { q, u };

                    // This remainder's shifted by definition, shift back.
                    if (shift != 0)
                    {
                        m_this[1] >>= shift;
                    }

                    return m_this;
                }

                public static BigNumber ShiftLeft(BigIntegerProvider.BigNumber number, int bits)
                {
                    if (bits == 0)
                        return new BigNumber(number, number.Length + 1);

                    int q = bits >> 5;
                    bits &= 31;

                    // word arithmetic
                    BigNumber m_this = new BigNumber(Sign.Positive, number.Length + 1 + (uint)q);

                    uint z = 0;
                    uint j;
                    uint tmpl;

                    if (bits != 0)
                    {
                        for (j = 0; j < number.Length; j++)
                        {
                            tmpl = number.Data[j];
                            m_this.Data[(long)j + q] = tmpl << bits | z;
                            z = tmpl >> (32 - bits);
                        }

                        // store last carry
                        m_this.Data[(long)j + q] = z;
                    }
                    else
                    {
                        for (j = 0; j < number.Length; j++)
                        {
                            m_this.Data[(long)j + q] = number.Data[j];
                        }
                    }

                    m_this.Normalize();
                    return m_this;
                }

                public static BigNumber ShiftRight(BigIntegerProvider.BigNumber number, int bits)
                {
                    if (bits == 0)
                        return new BigNumber(number);

                    int q = bits >> 5;
                    bits &= 31;

                    // word operation
                    BigNumber m_this = new BigNumber(Sign.Positive, number.Length - (uint)q + 1);

                    uint j = (uint)(m_this.Data.Length - 1);
                    uint tmpl;
                    uint z = 0;

                    if (bits != 0)
                    {
                        while (j-- > 0)
                        {
                            tmpl = number.Data[(long)j + q];
                            m_this.Data[j] = (tmpl >> bits) | z;
                            z = tmpl << (32 - bits);
                        }
                    }
                    else
                    {
                        while (j-- > 0)
                        {
                            m_this.Data[j] = number.Data[(long)j + q];
                        }
                    }

                    m_this.Normalize();
                    return m_this;
                }

                public static BigNumber MultiplyByWord(BigIntegerProvider.BigNumber number, uint factor)
                {
                    BigNumber m_this = new BigNumber(Sign.Positive, number.Length + 1);
                    uint j = 0;
                    ulong carry = 0;

                    do
                    {
                        carry += (ulong)number.Data[j] * (ulong)factor;
                        m_this.Data[j] = (uint)carry;
                        j++;
                        carry >>= 32;
                    } while (j < number.Length);

                    m_this.Data[j] = (uint)carry;

                    m_this.Normalize();
                    return m_this;
                }

                public static void Multiply(uint[] left, uint leftOffset, uint leftLength, uint[] right, uint rightOffset, uint rightLength, uint[] result, uint resultOffset)
                {
                    if (ResourceStrings.MemoryAccessor.ValidateKeyBlock(3236))
                    {
                        uint endOfA1 = leftOffset + leftLength;
                        uint endOfB = rightOffset + rightLength;
                        uint mp_id = resultOffset;

                        for (uint i_id = leftOffset; i_id < endOfA1; i_id++)
                        {
                            if (left[i_id] != 0)
                            {
                                ulong carry = 0;
                                uint mpind = mp_id;

                                for (uint j_id = rightOffset; j_id < endOfB; 
                                    j_id++,mpind++)
                                {
                                    carry = ((ulong)left[i_id] * (ulong)right[j_id]) + result[mpind] + carry;
                                    result[mpind] = (uint)carry;                                
                                    carry >>= 32;
                                }
                            
                                if (carry != 0)
                                {
                                    result[mpind] = (uint)carry;
                                }
                            }
                            mp_id++;
                        }
                    }
                }

                public static void MultiplyTruncated(uint[] left, int leftOffset, int leftLength, uint[] right, int rightOffset, int rightLength, uint[] result, int resultOffset, int resultLength)
                {
                    if (!ResourceStrings.MemoryAccessor.ValidateKeyBlock(3240))
                    {
                        uint alp = (uint)leftOffset;
                        uint eEnd = alp + (uint)leftLength;
                        uint brp = (uint)rightOffset;
                        uint cEnd = brp + (uint)rightLength;
                        uint orp = (uint)resultOffset;
                        uint outSize = orp + (uint)resultLength;

                        for (; ; )
                        {
                            if (alp >= eEnd)
                                break;
                            if (left[alp] != 0)
                            {
                                ulong carry = 0;
                                uint trp = orp;

                                for (uint btp = brp; btp < cEnd; btp++)
                                {
                                    if (trp != outSize)
                                    {
                                        carry = ((ulong)left[alp] * (ulong)right[btp]) + result[trp] + carry;
                                        result[trp] = (uint)carry;
                                        carry >>= 32;
                                        trp++;
                                    }
                                    else
                                    {
                                        break;
                                    }
                                }

                                if ((carry != 0) && (trp < outSize))
                                {
                                    result[trp] = (uint)carry;
                                }
                            }
                            alp++;
                            orp++;
                        }
                    }
                }

                public static BigNumber GreatestCommonDivisor(BigIntegerProvider.BigNumber first, BigIntegerProvider.BigNumber second)
                {
                    BigNumber origA = first;
                    BigNumber origB = second;
                    BigNumber a2 = origB, mtmpA;

                    for (mtmpA = origB; origA.Length > 1;)
                    {
                        a2 = origA;
                        origA = mtmpA % origA;
                        mtmpA = a2;
                    }

                    if (origA == 0u)
                        return a2;

                    uint g = origA.Data[0];
                    uint c2 = mtmpA % g;
                    int shift = 0;

                    while (((g | c2) & 1) == 0)
                    {
                        g >>= 1;
                        c2 >>= 1;
                        shift++;
                    }

                    while (c2 != 0)
                    {
                        while ((c2 & 1) == 0)
                            c2 >>= 1;

                        while ((g & 1) == 0)
                            g >>= 1;

                        if (c2 >= g)
                            c2 = (c2 - g) >> 1;
                        else
                            g = (g - c2) >> 1;
                    }

                    return (BigNumber)(g << shift);
                }

                public static uint InverseModWord(BigIntegerProvider.BigNumber number, uint modulus)
                {
                    uint g = modulus;
                    uint c2 = number % modulus;
                    uint d = 0; 
                    uint f = 1;
                
                    while (c2 != 0)
                    {
                        if (c2 == 1)
                            return f;

                        d += (g / c2) * f;
                        g %= c2;

                        if (g == 0)
                            break;

                        if (g == 1)
                            return modulus - d;

                        f += (c2 / g) * d;
                        c2 %= g;
                    }

                    return 0;
                }

                public static BigIntegerProvider.BigNumber InverseMod(BigIntegerProvider.BigNumber number, BigIntegerProvider.BigNumber modulus)
                {
                    if (modulus.Length == 1)
                        return (BigIntegerProvider.BigNumber)InverseModWord(number, modulus.Data[0]);

                    BigIntegerProvider.BigNumber[] avar = new BigIntegerProvider.BigNumber[]{0, 1};
                    BigIntegerProvider.BigNumber[] tmpvec = new BigIntegerProvider.BigNumber[2];
                    BigIntegerProvider.BigNumber[] bvar = new BigIntegerProvider.BigNumber[]{0,0};
                    int i_dx = 0;

                    BigIntegerProvider.BigNumber temp1 = modulus;
                    BigIntegerProvider.BigNumber temp2 = number;
                    ModularArithmetic r2 = new ModularArithmetic(modulus);

                    while (temp2 != 0u)
                    {
                        if (i_dx > 1)
                        {
                            BigIntegerProvider.BigNumber amn = r2.Difference(avar[0], (avar[1] * tmpvec[0]));
                            avar[0] = avar[1];
                            avar[1] = amn;
                        }

                        BigIntegerProvider.BigNumber[] m = Divide(temp1, temp2);

                        tmpvec[0]   = tmpvec[1];
                        tmpvec[1]   = m[0];

                        bvar[0]   = bvar[1];
                        bvar[1]   = m[1];

                        temp1 = temp2;
                        temp2 = m[1];

                        i_dx++;
                    }

                    if (bvar[0] != 1u)
                        throw new ArithmeticException(ResourceStrings.MemoryAccessor.DecryptStringBlock(409542));

                    return r2.Difference(avar[0], (avar[1] * tmpvec[0]));
                }

                public BigNumberOps()
                {
                    Bootstrapper.Initialize();
                }
            }
        }
    }
}

#pragma warning restore 1591
