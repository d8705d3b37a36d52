/*
 * inf.h - the INF reader of the setupapi stand-in (setupapi.c), exported for the newdev and difxapi stand-ins.
 */
#ifndef INF_H
#define INF_H

#include "drstate.h"

typedef struct { char *name; int count; char **lines; } inf_section;
typedef struct { int count; inf_section *sections; } inf_file;

DR_EXPORT int inf_read(const char *path, inf_file *inf);
DR_EXPORT void inf_free(inf_file *inf);
DR_EXPORT inf_section *inf_section_find(inf_file *inf, const char *name);
DR_EXPORT const char *inf_line_value(const char *line, const char *key);
DR_EXPORT char *inf_expand(inf_file *inf, const char *text);
DR_EXPORT int inf_fields(inf_file *inf, const char *line, char ***fields);
DR_EXPORT void inf_free_fields(char **fields, int count);
DR_EXPORT char *inf_dirid_folder(const char *dirid, const char *subdir, const char *inf_folder);
DR_EXPORT int inf_copy_files(inf_file *inf, const char *entry, const char *inf_folder, void (*removed)(const char *path));
DR_EXPORT int inf_same_text(const char *a, const char *b);
DR_EXPORT char *inf_published(const char *path, int copy);

#endif
