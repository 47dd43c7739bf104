/*
 * Stand-in for user32.dll's ChangeWindowMessageFilter, called by the configuration tool's
 * HardwareConfiguration dialog and missing from Mono (whose own user32 handling covers
 * SendMessage). There is no message filter between processes here, so every message already
 * passes and the call succeeds (TRUE).
 */
int ChangeWindowMessageFilter(unsigned int message, unsigned int flag)
{
	return 1;
}
