/* Stand-in for the Windows DLL entry points that the jobs reach under Mono and that don't exist
   there: gdi32 drawing (src/Utils/PaintUtils.cs, GDI32) and user32 icons (src/Controls/BitmapCursor.cs, src/MainForm.ThumbnailsAndRestore.cs).
   AlbumMaker's .config maps "gdi32.dll" and "user32.dll" to this library (libWinApiStubs.so).
   Nothing is drawn and no icon is made: each call answers as the Windows call does when it fails,
   so the code goes on (BitmapCursor then gives no bitmap cursor and the plain cursor stays). */
#include <stddef.h>

typedef struct { int x, y; } POINT;

int Rectangle(void *hdc, int left, int top, int right, int bottom) { return 0; }
int SetROP2(void *hdc, int drawMode) { return 0; }
int MoveToEx(void *hdc, int x, int y, POINT *previous) { return 0; }
int LineTo(void *hdc, int x, int y) { return 0; }
void *CreatePen(int penStyle, int width, int color) { return NULL; }
void *SelectObject(void *hdc, void *object) { return NULL; }
int DeleteObject(void *object) { return 0; }
void *CreateIconIndirect(void *iconInfo) { return NULL; }
int DestroyIcon(void *icon) { return 0; }
int GetIconInfo(void *icon, void *iconInfo) { return 0; }
