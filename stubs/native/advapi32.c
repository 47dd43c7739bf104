/*
 * Stand-in for the advapi32.dll service control manager calls of the configuration tool's
 * OMServiceInstall (install and uninstall of the service OMGDIR). There is no Windows service
 * control manager on this machine: OpenSCManager fails as Windows does when the manager cannot
 * be used, with ERROR_CALL_NOT_IMPLEMENTED (120) as the last error, so Install and
 * UnInstallService return false and their callers show the error text. The calls that need a
 * manager handle fail the same way.
 */
#include <errno.h>
#include <stddef.h>

#define ERROR_CALL_NOT_IMPLEMENTED 120

static void *fail(void)
{
	errno = ERROR_CALL_NOT_IMPLEMENTED;
	return NULL;
}

void *OpenSCManager(const char *machine, const char *database, int access)
{
	return fail();
}

void *OpenService(void *manager, const char *name, int access)
{
	return fail();
}

void *CreateService(void *manager, const char *name, const char *displayname, int access, int type,
	int start, int errorcontrol, const char *path, const char *group, int tag, const char *dependencies,
	const char *account, const char *password)
{
	return fail();
}

int ChangeServiceConfig2(void *service, int level, void *info)
{
	fail();
	return 0;
}

int DeleteService(void *service)
{
	fail();
	return 0;
}

void CloseServiceHandle(void *handle)
{
}
