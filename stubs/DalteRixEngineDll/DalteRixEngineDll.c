/*
 * Stand-in for the native DalteRixEngineDll that Flare.SparkService P/Invokes (Cdecl, UTF-16
 * arguments). It is not the engine launcher: DalteRixEngineStart starts the engine stand-in
 * (EngineStandIn.exe, which must lie beside this library) with the arguments it is given, and
 * DalteRixEngineStop ends that process. Both return a C BOOL (non-zero on success). On Windows the
 * stand-in gets a console of its own, where the far-end lines it reads from standard input are typed;
 * on Mono it shares the caller's terminal.
 *
 * Build it into the program's output folder, beside EngineStandIn.exe:
 *   Windows: cl /LD DalteRixEngineDll.c      (or: gcc -shared -o DalteRixEngineDll.dll DalteRixEngineDll.c)
 *   Mono:    gcc -shared -fPIC -o libDalteRixEngineDll.so DalteRixEngineDll.c
 * On Mono the stand-in program is run as "mono EngineStandIn.exe <arguments>".
 */
#ifndef _WIN32
#define _GNU_SOURCE
#endif
#include <stdint.h>

#ifdef _WIN32
#include <windows.h>
#include <wchar.h>
#define EXPORT __declspec(dllexport)
static PROCESS_INFORMATION engine;
#else
#include <dlfcn.h>
#include <signal.h>
#include <stdlib.h>
#include <string.h>
#include <sys/types.h>
#include <sys/wait.h>
#include <unistd.h>
#define EXPORT __attribute__((visibility("default")))
static pid_t engine;
#endif

/* The folder of this library, with a trailing separator. */
#ifdef _WIN32
static void library_folder(wchar_t *folder, DWORD size)
{
    HMODULE self = NULL;
    GetModuleHandleExW(GET_MODULE_HANDLE_EX_FLAG_FROM_ADDRESS | GET_MODULE_HANDLE_EX_FLAG_UNCHANGED_REFCOUNT, (LPCWSTR)&library_folder, &self);
    GetModuleFileNameW(self, folder, size);
    wchar_t *slash = wcsrchr(folder, L'\\');
    if (slash != NULL) slash[1] = L'\0';
}
#else
static void library_folder(char *folder, size_t size)
{
    Dl_info info;
    folder[0] = '\0';
    if (dladdr((void *)&library_folder, &info) != 0 && info.dli_fname != NULL)
    {
        strncpy(folder, info.dli_fname, size - 1);
        folder[size - 1] = '\0';
        char *slash = strrchr(folder, '/');
        if (slash != NULL) slash[1] = '\0'; else folder[0] = '\0';
    }
}
#endif

EXPORT int DalteRixEngineStart(const uint16_t *arguments)
{
#ifdef _WIN32
    wchar_t commandLine[2048];
    library_folder(commandLine, 1024);
    wcscat(commandLine, L"EngineStandIn.exe ");
    wcsncat(commandLine, (const wchar_t *)arguments, 1000);
    STARTUPINFOW startup = { sizeof(startup) };
    return CreateProcessW(NULL, commandLine, NULL, NULL, FALSE, CREATE_NEW_CONSOLE, NULL, NULL, &startup, &engine);
#else
    char program[4096], text[2048];
    char *argv[64];
    int argc = 0, n = 0;
    library_folder(program, sizeof(program) - 32);
    strcat(program, "EngineStandIn.exe");
    while (arguments[n] != 0 && n < (int)sizeof(text) - 1)
    {
        text[n] = arguments[n] < 128 ? (char)arguments[n] : '?';
        n++;
    }
    text[n] = '\0';
    argv[argc++] = "mono";
    argv[argc++] = program;
    for (char *part = strtok(text, " "); part != NULL && argc < 63; part = strtok(NULL, " "))
        argv[argc++] = part;
    argv[argc] = NULL;
    engine = fork();
    if (engine == 0)
    {
        execvp("mono", argv);
        _exit(127);
    }
    return engine > 0;
#endif
}

EXPORT int DalteRixEngineStop(void)
{
#ifdef _WIN32
    if (engine.hProcess == NULL) return FALSE;
    TerminateProcess(engine.hProcess, 0);
    CloseHandle(engine.hThread);
    CloseHandle(engine.hProcess);
    engine.hProcess = NULL;
    return TRUE;
#else
    if (engine <= 0) return 0;
    kill(engine, SIGTERM);
    waitpid(engine, NULL, 0);
    engine = 0;
    return 1;
#endif
}
