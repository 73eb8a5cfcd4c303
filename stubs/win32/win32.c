/*
 * STAND-IN for the Windows host (user32, kernel32, advapi32, gdi32). Windows is not on these
 * machines and is not rebuilt: this small library answers the entry points that the Win32 class of
 * Lormenix.Nostalgia and RichTextBoxProvider declare, over an in-memory model of windows, the
 * clipboard viewer chain, the cursor, WinEvent hooks, token privileges and device contexts. Power
 * and session requests are recorded and answered, never carried out; rich text is not drawn.
 * The Stub* functions are the host's own part (make a window, change the clipboard, raise an
 * event), called by Win32Host.cs. Messages for windows that are not in the model go to the
 * dispatcher that Win32Host registers.
 */
#include <stdint.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <time.h>
#include <unistd.h>

#define EXPORT __attribute__((visibility("default")))
typedef intptr_t HWND;

#define WS_VISIBLE 0x10000000u
#define WS_DISABLED 0x08000000u
#define WS_MINIMIZE 0x20000000u
#define WS_MAXIMIZE 0x01000000u
#define WS_POPUP 0x80000000u
#define WS_EX_TOPMOST 0x8u

enum { EVENT_SYSTEM_ALERT = 2, EVENT_SYSTEM_FOREGROUND = 3, EVENT_SYSTEM_DIALOGSTART = 0x10,
	EVENT_SYSTEM_MINIMIZESTART = 0x16, EVENT_SYSTEM_MINIMIZEEND = 0x17,
	EVENT_OBJECT_CREATE = 0x8000, EVENT_OBJECT_DESTROY, EVENT_OBJECT_SHOW, EVENT_OBJECT_HIDE,
	EVENT_OBJECT_REORDER, EVENT_OBJECT_STATECHANGE = 0x800A, EVENT_OBJECT_LOCATIONCHANGE,
	EVENT_OBJECT_NAMECHANGE };

typedef struct {
	HWND handle, parent, menu;
	char cls[256], text[1024];
	uint32_t style, exstyle, pid, tid;
	int id, left, top, right, bottom, alive;
} Window;

#define MAX_WINDOWS 512
static Window windows[MAX_WINDOWS];
static int window_count;
static uint32_t next_pid = 1000;

typedef void (*WinEventProc)(intptr_t hook, uint32_t event, HWND hwnd, int32_t idObject,
	int32_t idChild, uint32_t thread, uint32_t time);
typedef struct { uint32_t min, max, pid, tid, flags; WinEventProc proc; } Hook;
#define MAX_HOOKS 32
static Hook hooks[MAX_HOOKS];

typedef intptr_t (*Dispatcher)(HWND hwnd, int msg, intptr_t wParam, intptr_t lParam, int post);
static Dispatcher dispatcher;

static HWND clipboard_viewer;
static char clipboard_text[4096];
static int cursor_count;
static intptr_t next_icon = 0x40000;
static int shutdown_enabled;
static int64_t exit_flags = -1;
static int power_state = -1;

static const int cursor_ids[] = { 32512, 32513, 32514, 32515, 32516, 32642, 32643, 32644, 32645,
	32646, 32648, 32649, 32650, 32651 };
#define CURSORS (sizeof cursor_ids / sizeof cursor_ids[0])
static intptr_t cursors[CURSORS];

static uint32_t now_ms(void)
{
	struct timespec ts;
	clock_gettime(CLOCK_MONOTONIC, &ts);
	return (uint32_t)(ts.tv_sec * 1000 + ts.tv_nsec / 1000000);
}

static Window *find(HWND h)
{
	if (h == 0)
		return NULL;
	for (int i = 0; i < window_count; i++)
		if (windows[i].alive && windows[i].handle == h)
			return &windows[i];
	return NULL;
}

/* A popup's parent field holds its owner (what GetParent answers); it is a top-level window. */
static HWND parent_of(const Window *w)
{
	return w->style & WS_POPUP ? 0 : w->parent;
}

static void raise_event(uint32_t event, Window *w, int32_t idObject, int32_t idChild)
{
	for (int i = 0; i < MAX_HOOKS; i++) {
		Hook *k = &hooks[i];
		if (!k->proc || event < k->min || event > k->max)
			continue;
		if ((k->pid && k->pid != w->pid) || (k->tid && k->tid != w->tid))
			continue;
		if ((k->flags & 2) && w->pid == (uint32_t)getpid())
			continue;
		k->proc((intptr_t)(i + 1), event, w->handle, idObject, idChild, w->tid, now_ms());
	}
}

static void reset_cursors(void)
{
	for (unsigned i = 0; i < CURSORS; i++)
		cursors[i] = 0x30000 + cursor_ids[i];
}

static int cursor_index(int id)
{
	for (unsigned i = 0; i < CURSORS; i++)
		if (cursor_ids[i] == id)
			return (int)i;
	return -1;
}

EXPORT HWND StubCreateWindow(HWND parent, const char *cls, const char *text, uint32_t style, int id,
	int x, int y, int width, int height);

/* The desktop and the shell's Program Manager window are there from the start. */
static void init(void)
{
	if (window_count)
		return;
	Window *d = &windows[window_count++];
	memset(d, 0, sizeof *d);
	d->handle = 0x10010;
	strcpy(d->cls, "#32769");
	d->style = WS_VISIBLE;
	d->right = 1024;
	d->bottom = 768;
	d->alive = 1;
	d->pid = 4;
	reset_cursors();
	StubCreateWindow(0, "Progman", "Program Manager", WS_VISIBLE, 0, 0, 0, 1024, 768);
}

EXPORT HWND StubCreateWindow(HWND parent, const char *cls, const char *text, uint32_t style, int id,
	int x, int y, int width, int height)
{
	init();
	Window *p = find(parent);
	if (window_count == MAX_WINDOWS || (parent && !p))
		return 0;
	Window *w = &windows[window_count];
	memset(w, 0, sizeof *w);
	w->handle = 0x10010 + 0x10 * window_count++;
	w->parent = parent;
	strncpy(w->cls, cls ? cls : "", sizeof w->cls - 1);
	strncpy(w->text, text ? text : "", sizeof w->text - 1);
	w->style = style;
	w->id = id;
	w->left = x;
	w->top = y;
	w->right = x + width;
	w->bottom = y + height;
	w->pid = p ? p->pid : next_pid++;
	w->tid = p ? p->tid : w->pid + 1;
	w->alive = 1;
	raise_event(EVENT_OBJECT_CREATE, w, 0, 0);
	if (style & WS_VISIBLE)
		raise_event(EVENT_OBJECT_SHOW, w, 0, 0);
	return w->handle;
}

/* A message box: a dialog with its Static text and the Buttons that its type asks for. */
EXPORT HWND StubMessageBox(const char *caption, const char *text, uint32_t type)
{
	static const int buttons[6][3] = { { 1 }, { 1, 2 }, { 3, 4, 5 }, { 6, 7, 2 }, { 6, 7 }, { 4, 2 } };
	int kind = (type & 0xF) % 6;
	HWND box = StubCreateWindow(0, "#32770", caption, WS_VISIBLE | 0x80000000u, 0, 100, 100, 300, 150);
	StubCreateWindow(box, "Static", text, WS_VISIBLE | 0x40000000u, 0xFFFF, 10, 10, 280, 60);
	for (int i = 0; i < 3 && buttons[kind][i]; i++)
		StubCreateWindow(box, "Button", "", WS_VISIBLE | 0x40000000u, buttons[kind][i], 10 + 90 * i, 100, 80, 24);
	Window *w = find(box);
	int alert = (type & 0xF0) == 0x10 ? 3 : (type & 0xF0) == 0x20 ? 4 : (type & 0xF0) == 0x30 ? 2 : 1;
	raise_event(EVENT_SYSTEM_DIALOGSTART, w, 0, 0);
	raise_event(EVENT_SYSTEM_ALERT, w, 0, alert);
	return box;
}

EXPORT void StubRaiseEvent(uint32_t event, HWND hwnd, int32_t idObject, int32_t idChild)
{
	Window *w = find(hwnd);
	if (w)
		raise_event(event, w, idObject, idChild);
}

EXPORT void StubSetForeignDispatcher(Dispatcher d) { dispatcher = d; }

/* A new clipboard content: the first viewer of the chain hears WM_DRAWCLIPBOARD. */
EXPORT int SendMessage(HWND hwnd, int msg, intptr_t wParam, intptr_t lParam);
EXPORT void StubSetClipboardText(const char *text)
{
	strncpy(clipboard_text, text ? text : "", sizeof clipboard_text - 1);
	if (clipboard_viewer)
		SendMessage(clipboard_viewer, 0x0308, 0, 0);
}

EXPORT int64_t StubExitWindowsFlags(void) { return exit_flags; }
EXPORT int StubPowerState(void) { return power_state; }

static void destroy(Window *w)
{
	for (int i = 0; i < window_count; i++)
		if (windows[i].alive && windows[i].parent == w->handle)
			destroy(&windows[i]);
	raise_event(EVENT_OBJECT_DESTROY, w, 0, 0);
	w->alive = 0;
	if (clipboard_viewer == w->handle)
		clipboard_viewer = 0;
}

/* ---- user32: windows ---- */

typedef struct { int left, top, right, bottom; } RECT;
typedef struct { intptr_t hdc, hdcTarget; RECT rc, rcPage; struct { int cpMin, cpMax; } chrg; } FORMATRANGE;

/* EM_FORMATRANGE: lays the range out at 120 by 240 twips a character (a 10 point font) and tells
 * where the page ends; the drawing itself is the host's and is not done. */
static int format_range(FORMATRANGE *f)
{
	int columns = (f->rc.right - f->rc.left) / 120, lines = (f->rc.bottom - f->rc.top) / 240;
	int64_t end = (int64_t)f->chrg.cpMin + (int64_t)(columns > 0 ? columns : 1) * (lines > 0 ? lines : 1);
	return end < f->chrg.cpMax || f->chrg.cpMax < 0 ? (int)end : f->chrg.cpMax;
}

EXPORT int SendMessage(HWND hwnd, int msg, intptr_t wParam, intptr_t lParam)
{
	init();
	if (msg == 0x0439 && lParam)
		return format_range((FORMATRANGE *)lParam);
	Window *w = find(hwnd);
	if (!w)
		return hwnd && dispatcher ? (int)dispatcher(hwnd, msg, wParam, lParam, 0) : 0;
	switch (msg) {
	case 0x000C: /* WM_SETTEXT */
		strncpy(w->text, lParam ? (const char *)lParam : "", sizeof w->text - 1);
		raise_event(EVENT_OBJECT_NAMECHANGE, w, 0, 0);
		return 1;
	case 0x000D: { /* WM_GETTEXT */
		int size = (int)wParam;
		if (size <= 0 || !lParam)
			return 0;
		strncpy((char *)lParam, w->text, size - 1);
		((char *)lParam)[size - 1] = 0;
		return (int)strlen((char *)lParam);
	}
	case 0x000E: /* WM_GETTEXTLENGTH */
		return (int)strlen(w->text);
	case 0x0010: /* WM_CLOSE: the shell answers with its shut down dialog */
		if (!strcmp(w->cls, "Progman"))
			StubCreateWindow(0, "#32770", "Shut Down Windows", WS_VISIBLE, 0, 300, 200, 400, 200);
		else
			destroy(w);
		return 0;
	}
	return 0;
}

EXPORT int PostMessage(HWND hwnd, int msg, intptr_t wParam, intptr_t lParam)
{
	if (find(hwnd))
		return SendMessage(hwnd, msg, wParam, lParam), 1;
	return hwnd && dispatcher ? (dispatcher(hwnd, msg, wParam, lParam, 1), 1) : 0;
}

EXPORT int IsWindow(HWND h) { init(); return find(h) != NULL; }
EXPORT int IsWindowVisible(HWND h) { Window *w = find(h); return w && (w->style & WS_VISIBLE); }
EXPORT int IsWindowEnabled(HWND h) { Window *w = find(h); return w && !(w->style & WS_DISABLED); }
EXPORT int IsZoomed(HWND h) { Window *w = find(h); return w && (w->style & WS_MAXIMIZE); }
EXPORT int IsIconic(HWND h) { Window *w = find(h); return w && (w->style & WS_MINIMIZE); }

EXPORT int ShowWindow(HWND h, int cmd)
{
	Window *w = find(h);
	if (!w)
		return 0;
	int was_visible = (w->style & WS_VISIBLE) != 0, was_minimized = (w->style & WS_MINIMIZE) != 0;
	if (cmd == 0) {
		w->style &= ~WS_VISIBLE;
		if (was_visible)
			raise_event(EVENT_OBJECT_HIDE, w, 0, 0);
		return was_visible;
	}
	w->style |= WS_VISIBLE;
	if (cmd == 6 || cmd == 2 || cmd == 7) { /* minimize */
		w->style = (w->style | WS_MINIMIZE) & ~WS_MAXIMIZE;
		raise_event(EVENT_SYSTEM_MINIMIZESTART, w, 0, 0);
	} else if (cmd == 3) { /* maximize, and it comes to the front */
		w->style = (w->style | WS_MAXIMIZE) & ~WS_MINIMIZE;
		raise_event(EVENT_SYSTEM_FOREGROUND, w, 0, 0);
	} else if (cmd == 1 || cmd == 4 || cmd == 9) { /* normal, restore */
		w->style &= ~(WS_MINIMIZE | WS_MAXIMIZE);
	}
	if (was_minimized && !(w->style & WS_MINIMIZE))
		raise_event(EVENT_SYSTEM_MINIMIZEEND, w, 0, 0);
	if (!was_visible)
		raise_event(EVENT_OBJECT_SHOW, w, 0, 0);
	return was_visible;
}

EXPORT int EnableWindow(HWND h, int enable)
{
	Window *w = find(h);
	if (!w)
		return 0;
	int was_disabled = (w->style & WS_DISABLED) != 0;
	w->style = enable ? w->style & ~WS_DISABLED : w->style | WS_DISABLED;
	raise_event(EVENT_OBJECT_STATECHANGE, w, 0, 0);
	return was_disabled;
}

/* Moves a window and its children, whose rectangles are kept in screen coordinates too. */
static void offset(Window *w, int dx, int dy)
{
	w->left += dx;
	w->right += dx;
	w->top += dy;
	w->bottom += dy;
	for (int i = 0; i < window_count; i++)
		if (windows[i].alive && parent_of(&windows[i]) == w->handle)
			offset(&windows[i], dx, dy);
}

EXPORT int SetWindowPos(HWND h, HWND after, int x, int y, int cx, int cy, uint32_t flags)
{
	Window *w = find(h);
	if (!w)
		return 0;
	if (!(flags & 2)) { /* SWP_NOMOVE; a child's x, y are in its parent's client coordinates */
		Window *p = find(parent_of(w));
		offset(w, x + (p ? p->left : 0) - w->left, y + (p ? p->top : 0) - w->top);
	}
	if (!(flags & 1)) { /* SWP_NOSIZE */
		w->right = w->left + cx;
		w->bottom = w->top + cy;
	}
	if (!(flags & 4)) { /* SWP_NOZORDER */
		if (after == -1)
			w->exstyle |= WS_EX_TOPMOST;
		else if (after == -2)
			w->exstyle &= ~WS_EX_TOPMOST;
	}
	if ((flags & 3) != 3)
		raise_event(EVENT_OBJECT_LOCATIONCHANGE, w, 0, 0);
	return 1;
}

/* Pointer values (GWL_WNDPROC, GWL_HINSTANCE) are answered by GetWindowLongPtr alone, as on 64-bit
 * Windows; GetWindowLong gives 0 for them. */
EXPORT intptr_t GetWindowLongPtr(HWND h, int index)
{
	Window *w = find(h);
	if (!w)
		return 0;
	switch (index) {
	case -4: return (intptr_t)0x7F0000500000 + (w->cls[0] << 8) + strlen(w->cls); /* GWL_WNDPROC */
	case -6: return (intptr_t)0x7F0000400000 + w->pid; /* GWL_HINSTANCE */
	case -12: return (uint32_t)w->id;
	case -16: return w->style;
	case -20: return w->exstyle;
	}
	return 0;
}

EXPORT uint32_t GetWindowLong(HWND h, int index)
{
	return index == -4 || index == -6 ? 0 : (uint32_t)GetWindowLongPtr(h, index);
}

/* Class values: the class's window procedure, icons, cursor, background brush and style. */
EXPORT intptr_t GetClassLongPtr(HWND h, int index)
{
	Window *w = find(h);
	if (!w)
		return 0;
	switch (index) {
	case -24: return GetWindowLongPtr(h, -4);
	case -14: return 0x20000 + (w->cls[0] << 4);
	case -34: return 0x21000 + (w->cls[0] << 4);
	case -12: return cursors[0];
	case -10: return 6; /* COLOR_WINDOW + 1 */
	case -26: return 3; /* CS_VREDRAW | CS_HREDRAW */
	}
	return 0;
}

EXPORT uint32_t GetWindowThreadProcessId(HWND h, uint32_t *pid)
{
	Window *w = find(h);
	if (pid)
		*pid = w ? w->pid : 0;
	return w ? w->tid : 0;
}

EXPORT HWND GetParent(HWND h) { Window *w = find(h); return w ? w->parent : 0; }
EXPORT HWND GetMenu(HWND h) { Window *w = find(h); return w ? w->menu : 0; }
EXPORT HWND GetDesktopWindow(void) { init(); return windows[0].handle; }
/* GA_PARENT: the parent, or the desktop for a top-level window (owned or not). */
EXPORT HWND GetAncestor(HWND h, uint32_t flags)
{
	Window *w = find(h);
	return !w || flags != 1 ? 0 : parent_of(w) ? parent_of(w) : GetDesktopWindow();
}

EXPORT HWND SetParent(HWND h, HWND parent)
{
	Window *w = find(h);
	if (!w || (parent && !find(parent)))
		return 0;
	HWND old = w->parent;
	w->parent = parent;
	raise_event(EVENT_OBJECT_REORDER, w, 0, 0);
	return old ? old : GetDesktopWindow();
}

EXPORT int GetWindowRect(HWND h, RECT *r)
{
	Window *w = find(h);
	if (!w || !r)
		return 0;
	r->left = w->left;
	r->top = w->top;
	r->right = w->right;
	r->bottom = w->bottom;
	return 1;
}

/* Window rectangles are kept in screen coordinates; a window's client origin is its top-left. */
EXPORT int MapWindowPoints(HWND from, HWND to, int *points, uint32_t count)
{
	Window *f = find(from), *t = find(to);
	int dx = (f && f != &windows[0] ? f->left : 0) - (t && t != &windows[0] ? t->left : 0);
	int dy = (f && f != &windows[0] ? f->top : 0) - (t && t != &windows[0] ? t->top : 0);
	for (uint32_t i = 0; i < count; i++) {
		points[2 * i] += dx;
		points[2 * i + 1] += dy;
	}
	return (dx & 0xFFFF) | (dy << 16);
}

static int copy_text(const char *src, char *dst, int size)
{
	if (!dst || size <= 0)
		return 0;
	strncpy(dst, src, size - 1);
	dst[size - 1] = 0;
	return (int)strlen(dst);
}

EXPORT int GetClassName(HWND h, char *buffer, int size)
{
	Window *w = find(h);
	return w ? copy_text(w->cls, buffer, size) : 0;
}

EXPORT int GetWindowText(HWND h, char *buffer, int size)
{
	Window *w = find(h);
	return w ? copy_text(w->text, buffer, size) : 0;
}

EXPORT HWND FindWindowEx(HWND parent, HWND after, const char *cls, const char *text)
{
	init();
	int i = 0;
	if (after)
		for (; i < window_count && windows[i].handle != after; i++)
			;
	for (i = after ? i + 1 : 1; i < window_count; i++) {
		Window *w = &windows[i];
		if (w->alive && parent_of(w) == (parent == GetDesktopWindow() ? 0 : parent)
			&& (!cls || !strcasecmp(cls, w->cls)) && (!text || !strcmp(text, w->text)))
			return w->handle;
	}
	return 0;
}

typedef int (*EnumProc)(HWND, intptr_t);

static int enum_children(HWND parent, EnumProc proc, intptr_t param)
{
	for (int i = 1; i < window_count; i++)
		if (windows[i].alive && parent_of(&windows[i]) == parent) {
			HWND h = windows[i].handle;
			if (!proc(h, param) || !enum_children(h, proc, param))
				return 0;
		}
	return 1;
}

EXPORT int EnumWindows(EnumProc proc, intptr_t param)
{
	init();
	for (int i = 1; i < window_count; i++)
		if (windows[i].alive && parent_of(&windows[i]) == 0 && !proc(windows[i].handle, param))
			break;
	return 1;
}

EXPORT int EnumChildWindows(HWND parent, EnumProc proc, intptr_t param)
{
	return enum_children(parent, proc, param);
}

/* ---- user32: WinEvent hooks ---- */

EXPORT intptr_t SetWinEventHook(uint32_t min, uint32_t max, intptr_t module, WinEventProc proc,
	uint32_t pid, uint32_t tid, uint32_t flags)
{
	(void)module;
	if (!proc || min > max)
		return 0;
	for (int i = 0; i < MAX_HOOKS; i++)
		if (!hooks[i].proc) {
			hooks[i] = (Hook){ min, max, pid, tid, flags, proc };
			return i + 1;
		}
	return 0;
}

EXPORT int UnhookWinEvent(intptr_t hook)
{
	if (hook < 1 || hook > MAX_HOOKS || !hooks[hook - 1].proc)
		return 0;
	hooks[hook - 1].proc = NULL;
	return 1;
}

/* ---- user32: clipboard viewer chain ---- */

EXPORT HWND SetClipboardViewer(HWND viewer)
{
	HWND next = clipboard_viewer;
	clipboard_viewer = viewer;
	SendMessage(viewer, 0x0308, 0, 0);
	return next;
}

EXPORT int ChangeClipboardChain(HWND remove, HWND next)
{
	if (clipboard_viewer == remove)
		clipboard_viewer = next;
	else if (clipboard_viewer)
		SendMessage(clipboard_viewer, 0x030D, remove, next);
	return 1;
}

/* ---- user32: cursor ---- */

typedef struct { int cbSize, flags; intptr_t hCursor; int x, y; } CURSORINFO;

EXPORT int ShowCursor(int show) { return show ? ++cursor_count : --cursor_count; }
EXPORT intptr_t CopyIcon(intptr_t icon) { return icon ? next_icon++ : 0; }

EXPORT intptr_t LoadCursor(intptr_t instance, intptr_t id)
{
	init();
	int i = cursor_index((int)id);
	return !instance && i >= 0 ? cursors[i] : 0;
}

EXPORT int SetSystemCursor(intptr_t cursor, uint32_t id)
{
	init();
	int i = cursor_index((int)id);
	if (!cursor || i < 0)
		return 0;
	cursors[i] = cursor;
	return 1;
}

EXPORT int GetCursorInfo(CURSORINFO *info)
{
	init();
	if (!info)
		return 0;
	info->flags = cursor_count >= 0 ? 1 : 0;
	info->hCursor = info->flags ? cursors[0] : 0;
	info->x = info->y = 0;
	return 1;
}

EXPORT int SystemParametersInfo(uint32_t action, uint32_t param, void *pv, uint32_t ini)
{
	(void)param, (void)pv, (void)ini;
	if (action != 87) /* SPI_SETCURSORS */
		return 0;
	reset_cursors();
	return 1;
}

/* ---- kernel32 and advapi32: privileges and power, recorded only ---- */

#pragma pack(push, 1)
typedef struct { int32_t count; int64_t luid; int32_t attr; } TOKEN_PRIVILEGES1;
#pragma pack(pop)

EXPORT intptr_t GetCurrentProcess(void) { return -1; }
EXPORT int CloseHandle(intptr_t handle) { return handle == 0x7000; }

EXPORT int OpenProcessToken(intptr_t process, uint32_t access, intptr_t *token)
{
	if (process != -1 || (access & 0x28) != 0x28)
		return 0;
	*token = 0x7000;
	return 1;
}

EXPORT int LookupPrivilegeValue(const char *system, const char *name, int64_t *luid)
{
	(void)system;
	if (!name || strcasecmp(name, "SeShutdownPrivilege"))
		return 0;
	*luid = 19;
	return 1;
}

EXPORT int AdjustTokenPrivileges(intptr_t token, int disable_all, TOKEN_PRIVILEGES1 *state,
	uint32_t length, void *previous, void *returned)
{
	(void)length, (void)previous, (void)returned;
	if (token != 0x7000)
		return 0;
	if (disable_all)
		shutdown_enabled = 0;
	else if (state && state->count > 0 && state->luid == 19)
		shutdown_enabled = (state->attr & 2) != 0;
	return 1;
}

EXPORT int SetSystemPowerState(int suspend, int force)
{
	if (!shutdown_enabled)
		return 0;
	power_state = (suspend ? 1 : 0) | (force ? 2 : 0);
	return 1;
}

EXPORT int ExitWindowsEx(uint32_t flags, uint32_t reason)
{
	(void)reason;
	if ((flags & 0xB) && !shutdown_enabled) /* all but a log off need the privilege */
		return 0;
	exit_flags = flags;
	return 1;
}

/* ---- gdi32: the mapping state of a device context ---- */

typedef struct { intptr_t hdc; int mode, org_x, org_y, win_x, win_y, view_x, view_y; } DC;
static DC dcs[16];

static DC *dc(intptr_t hdc)
{
	for (int i = 0; i < 16; i++)
		if (dcs[i].hdc == hdc)
			return &dcs[i];
	for (int i = 0; i < 16; i++)
		if (!dcs[i].hdc) {
			dcs[i] = (DC){ hdc, 1, 0, 0, 1, 1, 1, 1 };
			return &dcs[i];
		}
	return &dcs[0];
}

EXPORT int SetMapMode(intptr_t hdc, int mode)
{
	DC *d = dc(hdc);
	int old = d->mode;
	d->mode = mode;
	return old;
}

static int set_pair(int *x, int *y, int nx, int ny, int *out)
{
	if (out) {
		out[0] = *x;
		out[1] = *y;
	}
	*x = nx;
	*y = ny;
	return 1;
}

EXPORT int SetViewportOrgEx(intptr_t hdc, int x, int y, int *old)
{
	DC *d = dc(hdc);
	return set_pair(&d->org_x, &d->org_y, x, y, old);
}

EXPORT int SetWindowExtEx(intptr_t hdc, int x, int y, int *old)
{
	DC *d = dc(hdc);
	return set_pair(&d->win_x, &d->win_y, x, y, old);
}

EXPORT int SetViewportExtEx(intptr_t hdc, int x, int y, int *old)
{
	DC *d = dc(hdc);
	return set_pair(&d->view_x, &d->view_y, x, y, old);
}

EXPORT int ScaleViewportExtEx(intptr_t hdc, int xn, int xd, int yn, int yd, int *old)
{
	DC *d = dc(hdc);
	if (!xd || !yd)
		return 0;
	return set_pair(&d->view_x, &d->view_y, d->view_x * xn / xd, d->view_y * yn / yd, old);
}
