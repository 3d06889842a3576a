/*
 * Stand-in for the Win32 entry points that the project calls (user32: SetClassLong, GetClassLong,
 * AnimateWindow, ReleaseCapture, SendMessage; kernel32: SetThreadExecutionState). Mono on Linux
 * has no user32.dll or kernel32.dll; it resolves them as libuser32.so and libkernel32.so, which
 * the build makes from this file. No window is animated or moved and no sleep setting changes:
 * SetClassLong keeps the value that GetClassLong then returns, the others report success.
 */
static int class_long;
static unsigned int execution_state;

int SetClassLong(void *hwnd, int index, int value)
{
    int old = class_long;
    class_long = value;
    return old;
}

int GetClassLong(void *hwnd, int index)
{
    return class_long;
}

int AnimateWindow(void *hwnd, int time, int flags)
{
    return 1;
}

int ReleaseCapture(void)
{
    return 1;
}

int SendMessage(void *hwnd, int msg, int wparam, int lparam)
{
    return 1;
}

unsigned int SetThreadExecutionState(unsigned int flags)
{
    unsigned int old = execution_state;
    execution_state = flags;
    return old;
}
