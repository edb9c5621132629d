/* Stands in off Windows for dbghelp.dll's MiniDumpWriteDump: copies the readable memory of a process from /proc. */
#include <fcntl.h>
#include <stdio.h>
#include <string.h>
#include <unistd.h>

int MiniDumpWriteDump(void *process, int processId, long file, int dumpType)
{
    char path[64], line[4096], perms[8], buffer[65536];
    unsigned long start, end;
    snprintf(path, sizeof path, "/proc/%d/maps", processId);
    FILE *maps = fopen(path, "r");
    snprintf(path, sizeof path, "/proc/%d/mem", processId);
    int mem = open(path, O_RDONLY);
    if (!maps || mem < 0)
    {
        if (maps) fclose(maps);
        if (mem >= 0) close(mem);
        return 0;
    }
    while (fgets(line, sizeof line, maps))
    {
        if (sscanf(line, "%lx-%lx %7s", &start, &end, perms) < 3 || perms[0] != 'r') continue;
        if (dumpType != 2 && !strstr(line, "[stack]")) continue;
        for (ssize_t got; start < end; start += got)
        {
            got = pread(mem, buffer, end - start < sizeof buffer ? end - start : sizeof buffer, start);
            if (got <= 0 || write(file, buffer, got) != got) break;
        }
    }
    fclose(maps);
    close(mem);
    return 1;
}
