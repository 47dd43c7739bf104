/*
 * Stand-in for the Windows LDAP client library Wldap32.dll: the four entry points that the AD
 * source plugin (ADItemConfiguration.CheckFilterSyntax) calls, handed on to Linux's libldap.
 * Built by the AD plugin's project file into libwldap32.so; its .dll.config maps Wldap32.dll onto it.
 * Results use Wldap32's numbering (libldap's negative client codes -1..-17 are 0x51..0x61 there).
 */
#include <stdio.h>
#include <string.h>
#include <sys/time.h>
#include <ldap.h>

static unsigned int win_code(int rc)
{
	return rc < 0 ? (unsigned int)(0x50 - rc) : (unsigned int)rc;
}

/* HostName: host names separated by spaces, each with an optional ":port"; PortNumber otherwise. */
LDAP *ldap_open(const char *HostName, unsigned int PortNumber)
{
	char uris[1024] = "", host[256];
	const char *p = HostName ? HostName : "";
	LDAP *ld = NULL;
	int version = LDAP_VERSION3, n;
	struct timeval timeout = { 10, 0 };

	while (sscanf(p, " %255s%n", host, &n) == 1) {
		size_t len = strlen(uris);
		snprintf(uris + len, sizeof(uris) - len, strchr(host, ':') ? "%sldap://%s" : "%sldap://%s:%u",
			len ? " " : "", host, PortNumber);
		p += n;
	}
	if (ldap_initialize(&ld, uris[0] ? uris : NULL) != LDAP_SUCCESS)
		return NULL;
	ldap_set_option(ld, LDAP_OPT_PROTOCOL_VERSION, &version);
	ldap_set_option(ld, LDAP_OPT_NETWORK_TIMEOUT, &timeout);
	return ld;
}

/* Every method binds simply with the given DN and password (none: anonymously); a Windows
 * sign-in (Negotiate) is not rebuilt here. */
unsigned int ldap_bind_s(LDAP *ld, const char *dn, const char *cred, unsigned int method)
{
	struct berval pw;

	if (ld == NULL)
		return win_code(LDAP_PARAM_ERROR);
	pw.bv_val = (char *)(cred ? cred : "");
	pw.bv_len = strlen(pw.bv_val);
	return win_code(ldap_sasl_bind_s(ld, dn, LDAP_SASL_SIMPLE, &pw, NULL, NULL, NULL));
}

/* libldap encodes the filter before it sends a search, so a base search of the root entry that
 * asks for no attributes reports LDAP_FILTER_ERROR for bad syntax. */
unsigned int ldap_check_filter(LDAP *ld, const char *SearchFilter)
{
	char *attrs[] = { LDAP_NO_ATTRS, NULL };
	LDAPMessage *res = NULL;
	int rc;

	if (ld == NULL)
		return win_code(LDAP_PARAM_ERROR);
	rc = ldap_search_ext_s(ld, "", LDAP_SCOPE_BASE, SearchFilter, attrs, 0, NULL, NULL, NULL, 1, &res);
	if (res != NULL)
		ldap_msgfree(res);
	return win_code(rc);
}

unsigned int ldap_unbind_s(LDAP *ld)
{
	if (ld == NULL)
		return win_code(LDAP_PARAM_ERROR);
	return win_code(ldap_unbind_ext_s(ld, NULL, NULL));
}
