/*
 * Stand-in for shell32.dll's file-drop calls (DragAcceptFiles, DragQueryFile, DragFinish) that the
 * configuration tool's HardwareConfiguration dialog makes. Mono has no shell32. Under X11 files
 * are never dropped as WM_DROPFILES messages, so registering a window does nothing and a drop
 * handle holds no files.
 */
long DragAcceptFiles(void *hwnd, int accept)
{
	return 0;
}

int DragQueryFile(void *hdrop, int file, char *name, int size)
{
	return 0;
}

void DragFinish(void *hdrop)
{
}
