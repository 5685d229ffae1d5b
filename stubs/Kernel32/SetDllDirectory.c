/* A stand-in for kernel32's SetDllDirectory, written for this project: Mono has no kernel32, and the dllmap in
   DallaNix.Adapter.dll.config sends ProvidersFactory's call here. Like the Windows call it keeps the one folder
   given (NULL or "" clears it) and returns TRUE; there is no other native DLL lookup here for it to change. */
#include <limits.h>
#include <string.h>

static char dll_directory[PATH_MAX];

int SetDllDirectory(const char *path)
{
	if (path != NULL && strlen(path) >= sizeof dll_directory)
		return 0;
	strcpy(dll_directory, path != NULL ? path : "");
	return 1;
}
