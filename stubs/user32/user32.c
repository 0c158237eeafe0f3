/* Stand-in for the Windows calls in user32.dll that WindowResize makes (FindWindow, SetWindowPos),
   and GetWindowRect to read the window back. It keeps one top-level window: the game's. */
#include <stddef.h>
#include <string.h>

#define GAME_WINDOW ((void *)1)
#define SWP_NOSIZE 1

typedef struct
{
	int left, top, right, bottom;
} RECT;

static RECT window = { 0, 0, 640, 480 };

void *FindWindow(const char *className, const char *windowName)
{
	return windowName != NULL && strcmp(windowName, "Scavenger Sweeper") == 0 ? GAME_WINDOW : NULL;
}

int SetWindowPos(void *hwnd, int hWndInsertAfter, int x, int y, int cx, int cy, int flags)
{
	if (hwnd != GAME_WINDOW)
	{
		return 0;
	}
	if (flags & SWP_NOSIZE)
	{
		cx = window.right - window.left;
		cy = window.bottom - window.top;
	}
	window.left = x;
	window.top = y;
	window.right = x + cx;
	window.bottom = y + cy;
	return 1;
}

int GetWindowRect(void *hwnd, RECT *rect)
{
	if (hwnd != GAME_WINDOW)
	{
		return 0;
	}
	*rect = window;
	return 1;
}
