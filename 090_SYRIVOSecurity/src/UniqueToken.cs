/*
 * Hands out ids made of a prefix plus a serial number. The default prefix embeds a GUID generated
 * once per application domain, and the serial comes from an atomically incremented static counter.
 */
using System;
using System.Threading;
using System.Globalization;

sealed class UniqueToken
{
    long m_serialNumber;
    string m_prefix;
    string m_id;
    UniqueToken(string prefix, long serialNumber)
    {
        m_serialNumber = serialNumber;
        m_prefix = prefix;
        m_id = null;
    }
    static string s_idPrefix = "Policy0x=" + Guid.NewGuid().ToString() + "_666_";
    static long s_serial = 0;

    public static UniqueToken Create()
    {
        return UniqueToken.Create(UniqueToken.s_idPrefix);
    }

    public static UniqueToken Create(string prefix)
    {
        // Interlocked keeps serials distinct across threads; the first token gets 1.
        long incrementedSerialNumber = Interlocked.Increment(ref UniqueToken.s_serial);
        return new UniqueToken(prefix, incrementedSerialNumber);
    }

    public string GetId()
    {
        if (m_id == null)
        {
            // Built once and cached; serial 42 yields the prefix followed by "42", formatted
            // invariantly.
            this.m_id = m_prefix + m_serialNumber.ToString(CultureInfo.InvariantCulture);
        }
        return m_id;
    }
}
