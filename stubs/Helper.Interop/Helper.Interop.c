/* Stand-in for Helper.Interop.dll, the native MPQ archive reader that src/Model/Helpers/MopaqDotNet.cs
   imports (not available). It exports the same functions; a parser can be created, but no archive can be
   read, so the program reports the switcher archive as unreadable through its own error path. */
#include <stdlib.h>
#include <wchar.h>

#ifdef _WIN32
#define EXPORT __declspec(dllexport)
#else
#define EXPORT __attribute__((visibility("default")))
#endif
typedef int BOOL;

EXPORT void *CreateParser(void) { return calloc(1, 1); }
EXPORT void DestroyParser(void *parser) { free(parser); }
EXPORT BOOL LoadArchive(void *parser, const wchar_t *filename) { return 0; }
EXPORT BOOL LoadCopyArchive(void *parser, const wchar_t *source, const wchar_t *destination) { return 0; }
EXPORT BOOL LoadArchiveFromMemory(void *parser, const unsigned char *data, unsigned int size) { return 0; }
EXPORT void *OpenEntry(void *parser, const char *filename) { return NULL; }
EXPORT BOOL AddEntry(void *parser, const char *filename, const unsigned char *data, unsigned int size) { return 0; }
EXPORT unsigned int GetMaxFileCount(void *parser) { return 0; }
EXPORT BOOL SetMaxFileCount(void *parser, unsigned int maxFiles) { return 0; }
EXPORT void *ReadEntry(void *entry) { return NULL; }
EXPORT void DestroyEntry(void *entry) { }
EXPORT unsigned int GetDataSize(void *data) { return 0; }
EXPORT BOOL GetData(void *data, unsigned char *buffer, unsigned int size) { return 0; }
EXPORT void DestroyData(void *data) { }
