/*
 * Turns Active Directory attribute values, including ADSI COM wrappers, into a pair of type name
 * and semicolon-joined text held by MarshallingData, and UnmarshalValue rebuilds objects from such
 * pairs. MarshalValue sends plain .NET values through ToString or BytesToHex and tries each ADSI
 * wrapper type in turn. An ntSecurityDescriptor byte array is first converted by
 * ConvertSecurityDescriptor. UnmarshalValue reverses the mapping by matching the AdsType string
 * exactly, so the type names written on the marshal side must stay identical to those tested on
 * the unmarshal side. BytesToHex and HexToBytes are the shared hex encoding for binary values in
 * both directions.
 */
using System;
using System.DirectoryServices;
using System.Security.Principal;
using System.Globalization;
using System.Text;
using ActiveDs;


namespace ADInteractionManager.ActiveDirectory
{
    [System.CLSCompliant(false)]
    public class ObjectMarshaller
    {
        /// <summary>
        /// Convert an ADSI LargeInteger object (actually it's really just a Variant-Type
        /// object called LargeInteger) into a real .NET Int64 type value.
        /// </summary>
        /// <param name="comObject">The ADSI LargeInteger COM object to marshall.</param>
        /// <returns>The .NET Int64 value equal to ADSI object.</returns>
        public static long Marshal(LargeInteger comObject)
        {
            // The low part is a signed int holding the unsigned low 32 bits, so it is added as
            // unsigned. For example, HighPart 1 and LowPart -1 gives 8589934591.
            return ((long)comObject.HighPart << 32) + (uint)comObject.LowPart;
        }



        /// <summary>
        /// Writes each byte as two uppercase hex digits, so {0x0A, 0xFF} becomes "0AFF" and the
        /// output is always twice the input length.
        /// </summary>
        public static string BytesToHex(byte[] bytes)
        {
            StringBuilder sb = new StringBuilder(bytes.Length);
            for (int i = 0; i < bytes.Length; i++)
            {
                sb.AppendFormat("{0:X2}", bytes[i]);
            }

            return sb.ToString();
        }

        /// <summary>
        /// Reads the string two characters at a time, so an odd trailing character is ignored:
        /// "0A1" yields the single byte 0x0A. Any pair that is not hex makes byte.Parse throw
        /// FormatException.
        /// </summary>
        public static byte[] HexToBytes(string hex)
        {
            int count = hex.Length / 2;
            byte[] data = new byte[count];
            for (int i = 0; i < count; i++)
            {
                string byteString = hex.Substring(i * 2, 2);
                data[i] = byte.Parse(byteString, NumberStyles.HexNumber);
            }
            return data;
        }

        public ObjectMarshaller() { }

        /// <summary>
        /// Carries one marshalled value: Data holds the text form and AdsType names the type, which
        /// UnmarshalValue uses to choose how to parse Data. Both start as empty strings.
        /// </summary>
        public class MarshallingData
        {
            private string data = string.Empty;
            private string adsType = string.Empty;

            public string Data
            {
                get { return data; }
                set { data = value; }
            }
            public string AdsType
            {
                get { return adsType; }
                set { adsType = value; }
            }
        }

        /// <summary>
        /// Security descriptors arrive as raw bytes under the ntSecurityDescriptor attribute, so
        /// that case is detected by name (ignoring case under the current culture) and by type
        /// before the generic path. If the conversion yields null, no fallback to MarshalValue is
        /// tried and null is returned.
        /// </summary>
        public static MarshallingData MarshalValue(string propertyName, object value)
        {
            MarshallingData ret = null;

            if ((propertyName.Equals("ntSecurityDescriptor", StringComparison.CurrentCultureIgnoreCase)) && (value is byte[]))
            {
                SecurityDescriptor sd = ConvertSecurityDescriptor(value as byte[]);
                if (sd != null)
                {
                    ret = new MarshallingData();
                    // Eight descriptor fields, each followed by a semicolon, in the same layout
                    // that the COM SecurityDescriptor branch of MarshalValue writes.
                    ret.Data = sd.Control + ";" + sd.DaclDefaulted + ";" + sd.Group + ";" + sd.GroupDefaulted + ";" +
                                    sd.Owner + ";" + sd.OwnerDefaulted + ";" + sd.Revision + ";" + sd.SaclDefaulted + ";";
                    ret.AdsType = "ActiveDs.SecurityDescriptor";
                    return ret;
                }
            }
            else
            {
                ret = MarshalValue(value);
            }
            return ret;
        }

        /// <summary>
        /// value must not be null, since GetType is called on it first. A non-COM value is returned
        /// with its own type's full name. A COM object is tested against each supported ADSI
        /// interface in order, and the first match fills Data with its fields joined by semicolons.
        /// </summary>
        public static MarshallingData MarshalValue(object value)
        {
            MarshallingData ret = new MarshallingData();
            if (value.GetType().FullName != "System.__ComObject")
            {
                // Binary values are hex encoded so they survive as text; their AdsType
                // "System.Byte[]" matches typeof(byte[]).FullName in UnmarshalValue.
                if (value is byte[])
                    ret.Data = BytesToHex((byte[])value);
                else
                    ret.Data = value.ToString();
                ret.AdsType = value.GetType().FullName;
                return ret;
            }

            LargeInteger lgInt = value as LargeInteger;
            if (lgInt != null)
            {
                long val = Marshal(lgInt);
                ret.AdsType = "ActiveDs.LargeInteger";
                // For example HighPart 0 and LowPart 5 gives the text "5".
                ret.Data = "" + val;
                return ret;
            }

            BackLink backLink = value as BackLink;
            if (backLink != null)
            {
                // This spelling, with a lowercase l, is the one UnmarshalValue tests for.
                ret.AdsType = "ActiveDs.Backlink";
                ret.Data = backLink.ObjectName + ";" + backLink.RemoteID;
                return ret;
            }

            DNWithBinary dnWithBinary = value as DNWithBinary;
            if (dnWithBinary != null)
            {
                string hex = BytesToHex((byte[])dnWithBinary.BinaryValue);
                ret.Data = dnWithBinary.DNString + ";" + hex;
                ret.AdsType = "ActiveDs.DNWithBinary";
                return ret;
            }

            DNWithString dnWithString = value as DNWithString;
            if (dnWithString != null)
            {
                ret.Data = dnWithString.DNString + ";" + dnWithString.StringValue;
                ret.AdsType = "ActiveDs.DNWithString";
                return ret;
            }

            Email email = value as Email;
            if (email != null)
            {
                ret.Data = email.Type + ";" + email.Address;
                ret.AdsType = "ActiveDs.Email";
                return ret;
            }

            Hold hold = value as Hold;
            if (hold != null)
            {
                ret.Data = hold.Amount + ";" + hold.ObjectName;
                ret.AdsType = "ActiveDs.Hold";
                return ret;
            }

            SecurityDescriptor sd = value as SecurityDescriptor;
            if (sd != null)
            {
                ret.Data = sd.Control + ";" + sd.DaclDefaulted + ";" + sd.Group + ";" + sd.GroupDefaulted + ";" +
                                    sd.Owner + ";" + sd.OwnerDefaulted + ";" + sd.Revision + ";" + sd.SaclDefaulted + ";";
                ret.AdsType = "ActiveDs.SecurityDescriptor";
                return ret;
            }

            NetAddress netAddress = value as NetAddress;
            if (netAddress != null)
            {
                ret.Data = netAddress.AddressType + ";" + netAddress.Address.ToString();
                ret.AdsType = "ActiveDs.NetAddress";
                return ret;
            }

            // else we cannot yet marshal this value - bail
            return ret;
        }

        /// <summary>
        /// Asks ADSI to convert the raw binary descriptor into its interface form
        /// (ADS_SD_FORMAT_IID) and casts that to the SecurityDescriptor interface whose fields
        /// MarshalValue reads.
        /// </summary>
        private static ActiveDs.SecurityDescriptor ConvertSecurityDescriptor(byte[] data)
        {
            ADsSecurityUtility u = new ADsSecurityUtilityClass();
            IADsSecurityDescriptor sd = (IADsSecurityDescriptor)
                u.ConvertSecurityDescriptor(data, (int)ADS_SD_FORMAT_ENUM.ADS_SD_FORMAT_RAW,
                    (int)ADS_SD_FORMAT_ENUM.ADS_SD_FORMAT_IID);
            return (ActiveDs.SecurityDescriptor)sd;
        }


        /// <summary>
        /// Matches AdsType against the names MarshalValue writes and rebuilds the value. Any other
        /// type, including System.String and the empty AdsType left for an unsupported COM object,
        /// falls through to returning Data as a string. Parsing uses the current culture and throws
        /// on malformed Data.
        /// </summary>
        public static object UnmarshalValue(MarshallingData value)
        {
            string adsType = value.AdsType;
            string data = value.Data;
            if (adsType == "ActiveDs.LargeInteger")
            {
                ActiveDs.LargeInteger lgInt = new LargeIntegerClass();
                long i = long.Parse(data);
                // Splits the value back into halves. For 8589934591 the low mask gives 0xFFFFFFFF,
                // stored as -1, and the shift gives HighPart 1; Marshal turns that pair back into
                // 8589934591.
                lgInt.LowPart = (int)(i & 0xFFFFFFFF);
                lgInt.HighPart = (int)(i >> 32);
                return lgInt;
            }

            if (adsType == "ActiveDs.Backlink")
            {
                ActiveDs.BackLink backLink = new BackLinkClass();
                // Data has the form "ObjectName;RemoteID", and only the first two fields are read.
                string[] vals = value.Data.Split(new char[] { ';' });
                backLink.ObjectName = vals[0];
                backLink.RemoteID = int.Parse(vals[1]);
                return backLink;
            }

            if (adsType == "ActiveDs.DNWithBinary")
            {
                ActiveDs.DNWithBinary dnWithBinary = new DNWithBinaryClass();
                string[] vals = value.Data.Split(new char[] { ';' });
                dnWithBinary.DNString = vals[0];
                // BinaryValue was hex encoded by BytesToHex during marshalling, so it is decoded
                // back to bytes here.
                dnWithBinary.BinaryValue = HexToBytes(vals[1]);
                return dnWithBinary;
            }


            if (adsType == "ActiveDs.DNWithString")
            {
                ActiveDs.DNWithString dnWithString = new DNWithStringClass();
                string[] vals = value.Data.Split(new char[] { ';' });
                dnWithString.DNString = vals[0];
                dnWithString.StringValue = vals[1];
                return dnWithString;
            }

            if (adsType == "ActiveDs.Email")
            {
                ActiveDs.Email email = new EmailClass();
                string[] vals = value.Data.Split(new char[] { ';' });
                email.Type = int.Parse(vals[0]);
                email.Address = vals[1];
                return email;
            }


            if (adsType == "ActiveDs.Hold")
            {
                ActiveDs.Hold hold = new HoldClass();
                string[] vals = value.Data.Split(new char[] { ';' });
                hold.Amount = int.Parse(vals[0]);
                hold.ObjectName = vals[1];
                return hold;
            }


            // The text written for security descriptors and network addresses is not parsed back,
            // so these two types yield null.
            if (adsType == "ActiveDs.SecurityDescriptor")
            {
                return null;
            }

            if (adsType == "ActiveDs.NetAddress")
            {
                return null;
            }

            if (adsType == typeof(int).FullName)
            {
                return int.Parse(value.Data);
            }

            if (adsType == typeof(bool).FullName)
            {
                return bool.Parse(value.Data);
            }

            if (adsType == typeof(byte[]).FullName)
            {
                return HexToBytes(value.Data);
            }

            // DateTime text comes from ToString on the marshal side, so both sides must run under
            // a culture that reads back what it wrote.
            if (adsType == typeof(DateTime).FullName)
            {
                return DateTime.Parse(value.Data);
            }

            // default - string type
            return value.Data;
        }
    }
}
