/*
 * uxtheme.c - stand-in for the Windows DLL uxtheme.dll (visual styles, built as libuxtheme.so).
 *
 * The host's visual styles are those of Mono's WinForms, which draws with them when the environment variable
 * MONO_THEME names the theme "VisualStyles" (otherwise it draws the classic Windows look).
 *   IsThemeActive  whether that visual style theme is on
 */
#include "drstate.h"

#include <stdlib.h>

DR_EXPORT BOOL IsThemeActive(void)
{
    dr_set_error(ERROR_SUCCESS);
    return dr_strcaseeq(getenv("MONO_THEME"), "visualstyles");
}
