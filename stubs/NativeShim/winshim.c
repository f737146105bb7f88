/* Stand-in for the Win32 entry points (kernel32, ntdll, user32) that managed libraries call under Mono; mapped by dllmap. */
#include <stdint.h>
#include <string.h>

/* kernel32: no console window. */
void *GetConsoleWindow(void) { return 0; }

/* kernel32: the computer name is not given out (FALSE), so callers take their fallback. */
int GetComputerNameExW(int format, uint16_t *buffer, uint32_t *size) { return 0; }

/* kernel32: the pseudo handle of the current thread, as Windows gives it. */
void *GetCurrentThread(void) { return (void *)(intptr_t)-2; }

/* ntdll: reports Windows 10.0 (build 19041) into an OSVERSIONINFOW; STATUS_SUCCESS. */
int RtlGetVersion(uint32_t *info)
{
	if (info[0] >= 5 * sizeof(uint32_t)) { info[1] = 10; info[2] = 0; info[3] = 19041; info[4] = 2; }
	return 0;
}

/* user32: no window has an ancestor. */
void *GetAncestor(void *hwnd, unsigned int flags) { return 0; }

/* user32: the key states last set by SetKeyboardState (the Excel stand-in holds Enter down while it handles a typed
   entry); a key is down when the high bit of its state is set, so GetKeyState is negative. */
static unsigned char keys[256];
int SetKeyboardState(const unsigned char *state) { memcpy(keys, state, sizeof keys); return 1; }
short GetKeyState(int key) { return (short)((keys[key & 0xff] & 0x80 ? 0xff80 : 0) | (keys[key & 0xff] & 1)); }

/* user32: windows have no system menu here (NULL), so nothing can be inserted into one (FALSE). */
void *GetSystemMenu(void *hwnd, int revert) { return 0; }
int InsertMenu(void *menu, unsigned int position, unsigned int flags, uintptr_t id, const char *text) { return 0; }
