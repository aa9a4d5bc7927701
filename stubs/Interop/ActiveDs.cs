// Stand-in for the ADSI COM interop assembly ActiveDs (tlbimp of activeds.tlb), which exists only on
// Windows. It holds the types ObjectMarshaller uses, as plain .NET classes; ConvertSecurityDescriptor
// reads a raw security descriptor with System.Security.AccessControl instead of the COM converter.
using System;
using System.Security.AccessControl;

namespace ActiveDs
{
    public enum ADS_SD_FORMAT_ENUM
    {
        ADS_SD_FORMAT_IID = 1,
        ADS_SD_FORMAT_RAW = 2,
        ADS_SD_FORMAT_HEXSTRING = 3
    }

    public interface LargeInteger { int HighPart { get; set; } int LowPart { get; set; } }
    public class LargeIntegerClass : LargeInteger { public int HighPart { get; set; } public int LowPart { get; set; } }

    public interface BackLink { string ObjectName { get; set; } int RemoteID { get; set; } }
    public class BackLinkClass : BackLink { public string ObjectName { get; set; } public int RemoteID { get; set; } }

    public interface DNWithBinary { string DNString { get; set; } object BinaryValue { get; set; } }
    public class DNWithBinaryClass : DNWithBinary { public string DNString { get; set; } public object BinaryValue { get; set; } }

    public interface DNWithString { string DNString { get; set; } string StringValue { get; set; } }
    public class DNWithStringClass : DNWithString { public string DNString { get; set; } public string StringValue { get; set; } }

    public interface Email { int Type { get; set; } string Address { get; set; } }
    public class EmailClass : Email { public int Type { get; set; } public string Address { get; set; } }

    public interface Hold { int Amount { get; set; } string ObjectName { get; set; } }
    public class HoldClass : Hold { public int Amount { get; set; } public string ObjectName { get; set; } }

    public interface NetAddress { int AddressType { get; set; } object Address { get; set; } }

    /// <summary>
    /// Only getters are declared here, and there is no DiscretionaryAcl or SystemAcl, while ADSI's
    /// IADsSecurityDescriptor lets these properties be set and exposes both ACLs.
    /// </summary>
    public interface IADsSecurityDescriptor
    {
        int Control { get; }
        bool DaclDefaulted { get; }
        object Group { get; }
        bool GroupDefaulted { get; }
        object Owner { get; }
        bool OwnerDefaulted { get; }
        int Revision { get; }
        bool SaclDefaulted { get; }
    }
    public interface SecurityDescriptor : IADsSecurityDescriptor { }

    public class SecurityDescriptorClass : SecurityDescriptor
    {
        private readonly RawSecurityDescriptor sd;
        public SecurityDescriptorClass(byte[] data) { sd = new RawSecurityDescriptor(data, 0); }
        public int Control { get { return (int)sd.ControlFlags; } }
        public bool DaclDefaulted { get { return (sd.ControlFlags & ControlFlags.DiscretionaryAclDefaulted) != 0; } }
        public object Group { get { return sd.Group == null ? null : sd.Group.Value; } }
        public bool GroupDefaulted { get { return (sd.ControlFlags & ControlFlags.GroupDefaulted) != 0; } }
        public object Owner { get { return sd.Owner == null ? null : sd.Owner.Value; } }
        public bool OwnerDefaulted { get { return (sd.ControlFlags & ControlFlags.OwnerDefaulted) != 0; } }
        /// <summary>
        /// The revision is the fixed constant of RawSecurityDescriptor, not a value read from the
        /// descriptor's bytes as ADSI's Revision is.
        /// </summary>
        public int Revision { get { return RawSecurityDescriptor.Revision; } }
        public bool SaclDefaulted { get { return (sd.ControlFlags & ControlFlags.SystemAclDefaulted) != 0; } }
    }

    public interface ADsSecurityUtility { object ConvertSecurityDescriptor(object varSD, int lDataFormat, int lOutFormat); }
    public class ADsSecurityUtilityClass : ADsSecurityUtility
    {
        /// <summary>Raw (byte[]) to descriptor object only, the one conversion the code asks for.</summary>
        public object ConvertSecurityDescriptor(object varSD, int lDataFormat, int lOutFormat)
        {
            if (lDataFormat != (int)ADS_SD_FORMAT_ENUM.ADS_SD_FORMAT_RAW || lOutFormat != (int)ADS_SD_FORMAT_ENUM.ADS_SD_FORMAT_IID)
            {
                throw new NotSupportedException("only ADS_SD_FORMAT_RAW to ADS_SD_FORMAT_IID");
            }
            return new SecurityDescriptorClass((byte[])varSD);
        }
    }
}
