/*
 * Declares four enums for the Active Directory configuration code. Two carry explicit numbers that
 * follow the Windows LDAP client API, so each value must stay exactly as written. The other two
 * count up from zero in declaration order, so reordering or inserting members changes their
 * numbers.
 */
using System.Windows.Forms;
using System.DirectoryServices;
using System.DirectoryServices.ActiveDirectory;

namespace BrareMex.DirectoryService.Configuration.MSAD
{
    public enum MsadLdapMethod
    {
        /// <summary>
        /// Each bind method keeps a fixed code independent of member order; 0x80 is the simple
        /// bind.
        /// </summary>
        LDAP_AUTH_SIMPLE = 0x80,
        LDAP_AUTH_SASL = 0x83,
        LDAP_AUTH_OTHERKIND = 0x86,
        /// <summary>
        /// The SSPI-style methods share the low byte 0x86 and differ only in higher bits, for
        /// example 0x286 versus 0x886.
        /// </summary>
        LDAP_AUTH_SICILY = 0x286,
        /// <summary>
        /// Accept User Name and Password via bind
        /// </summary>
        LDAP_AUTH_MSN = 0x886,
        /// <summary>
        /// Accept User Name and Password via Windows Authentication via bind
        /// </summary>
        LDAP_AUTH_NTLM = 0x1086,
        LDAP_AUTH_DPA = 0x2086,
        /// <summary>
        /// Accept User Name and Password via Windows Authentication via bind
        /// </summary>
        LDAP_AUTH_NEGOTIATE = 0x0486,
        /// <summary>
        /// Accept User Name and Password via Windows Authentication via bind
        /// </summary>
        LDAP_AUTH_SSPI = LDAP_AUTH_NEGOTIATE,
        /// <summary>
        /// Accept User Name and Password via bind
        /// </summary>
        LDAP_AUTH_DIGEST = 0x4086,
        LDAP_AUTH_EXTERNAL = 0xA6,
    }

    public enum MsadLdapErrorCode
    {
        /// <summary>
        /// Values up to 0x50 are protocol result codes. Gaps such as 0x0E still cast, but ToString
        /// then returns the bare number.
        /// </summary>
        LDAP_SUCCESS = 0x00,
        LDAP_OPERATIONS_ERROR = 0x01,
        LDAP_PROTOCOL_ERROR = 0x02,
        LDAP_TIMELIMIT_EXCEEDED = 0x03,
        LDAP_SIZELIMIT_EXCEEDED = 0x04,
        LDAP_COMPARE_FALSE = 0x05,
        LDAP_COMPARE_TRUE = 0x06,
        LDAP_AUTH_METHOD_NOT_SUPPORTED = 0x07,
        LDAP_STRONG_AUTH_REQUIRED = 0x08,
        LDAP_REFERRAL_V2 = 0x09,
        LDAP_REFERRAL = 0x0A,
        LDAP_ADMIN_LIMIT_EXCEEDED = 0x0B,
        LDAP_UNAVAILABLE_CRIT_EXTENSION = 0x0C,
        LDAP_CONFIDENTIALITY_REQUIRED = 0x0D,
        LDAP_NO_SUCH_ATTRIBUTE = 0x10,
        LDAP_UNDEFINED_TYPE = 0x11,
        LDAP_INAPPROPRIATE_MATCHING = 0x12,
        LDAP_CONSTRAINT_VIOLATION = 0x13,
        LDAP_ATTRIBUTE_OR_VALUE_EXISTS = 0x14,
        LDAP_INVALID_SYNTAX = 0x15,
        LDAP_NO_SUCH_OBJECT = 0x20,
        LDAP_ALIAS_PROBLEM = 0x21,
        LDAP_INVALID_DN_SYNTAX = 0x22,
        LDAP_IS_LEAF = 0x23,
        LDAP_ALIAS_DEREF_PROBLEM = 0x24,
        LDAP_INAPPROPRIATE_AUTH = 0x30,
        LDAP_INVALID_CREDENTIALS = 0x31,
        LDAP_INSUFFICIENT_RIGHTS = 0x32,
        LDAP_BUSY = 0x33,
        LDAP_UNAVAILABLE = 0x34,
        LDAP_UNWILLING_TO_PERFORM = 0x35,
        LDAP_LOOP_DETECT = 0x36,
        LDAP_NAMING_VIOLATION = 0x40,
        LDAP_OBJECT_CLASS_VIOLATION = 0x41,
        LDAP_NOT_ALLOWED_ON_NONLEAF = 0x42,
        LDAP_NOT_ALLOWED_ON_RDN = 0x43,
        LDAP_ALREADY_EXISTS = 0x44,
        LDAP_NO_OBJECT_CLASS_MODS = 0x45,
        LDAP_RESULTS_TOO_LARGE = 0x46,
        LDAP_AFFECTS_MULTIPLE_DSAS = 0x47,
        LDAP_VIRTUAL_LIST_VIEW_ERROR = 0x4C,
        LDAP_OTHER = 0x50,
        /// <summary>
        /// From 0x51 on, the codes come from the client library itself, not from a server reply.
        /// </summary>
        LDAP_SERVER_DOWN = 0x51,
        LDAP_LOCAL_ERROR = 0x52,
        LDAP_ENCODING_ERROR = 0x53,
        LDAP_DECODING_ERROR = 0x54,
        LDAP_TIMEOUT = 0x55,
        LDAP_AUTH_UNKNOWN = 0x56,
        LDAP_FILTER_ERROR = 0x57,
        LDAP_USER_CANCELLED = 0x58,
        LDAP_PARAM_ERROR = 0x59,
        LDAP_NO_MEMORY = 0x5A,
        LDAP_CONNECT_ERROR = 0x5B,
        LDAP_NOT_SUPPORTED = 0x5C,
        LDAP_CONTROL_NOT_FOUND = 0x5D,
        LDAP_NO_RESULTS_RETURNED = 0x5E,
        LDAP_MORE_RESULTS_TO_RETURN = 0x5F,
        LDAP_CLIENT_LOOP = 0x60,
        LDAP_REFERRAL_LIMIT_EXCEEDED = 0x61
    }

    public enum ADExporterExecuteStatus
    {
        /// <summary>
        /// Implicit values run from 0 to 3, so success is 0 and last page is 3.
        /// </summary>
        ADExecuteStatusSuccess,
        ADExecuteStatusError,
        ADExecuteStatusMoreItems,
        ADExecuteStatusLastPage,
    }

    public enum MSADListConfigurationType
    {
        /// <summary>
        /// Add is 0, so a default-initialised value of this type reads as Add.
        /// </summary>
        MSADListConfigurationTypeAdd,
        MSADListConfigurationTypeEdit,
    }
}
