/* Stand-in for Win32 kernel32.dll CreateFileA/CloseHandle, as UCtrlCreate opens a wave list:
   the handle is the file descriptor (the file32 stand-in reads it), failure is -1. */
#include <fcntl.h>
#include <stdint.h>
#include <unistd.h>

intptr_t CreateFileA(const char *name, uint32_t access, uint32_t share, int32_t sec, uint32_t disp, uint32_t attr, void *tmpl)
{
    static const int how[] = { 0, O_CREAT | O_EXCL, O_CREAT | O_TRUNC, 0, O_CREAT, O_TRUNC };
    int rw = (access & 0xC0000000u) == 0xC0000000u ? O_RDWR : access & 0x40000000u ? O_WRONLY : O_RDONLY;
    if (disp < 1 || disp > 5) return -1;
    return open(name, rw | how[disp], 0666);
}

int32_t CloseHandle(intptr_t h) { return close((int)h) == 0; }
