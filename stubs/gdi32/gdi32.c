/* STAND-IN for two entry points of Windows' gdi32.dll, which Mono does not have (mapped with a dllmap in
   App.config). WorkflowTheme registers its embedded font with AddFontMemResourceEx before it adds the same
   bytes to a PrivateFontCollection, which is what draws the text under Mono; here the call only reports
   success, and the remove call succeeds.

   Loaded with LD_PRELOAD (README), it also mends a defect of Debian's libgdiplus 6.1 with Pango 1.50 that
   would leave that PrivateFontCollection empty: Pango reads a font map's fonts when libgdiplus gives it the
   collection's fontconfig set, before any font is added, and is never told of the additions. The two
   wrappers below pass each call on and tell Pango when a font is added to a set that a font map uses. */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <stdint.h>

void *AddFontMemResourceEx(void *data, uint32_t size, void *reserved, uint32_t *count)
{
	(void)reserved;
	if (data == 0 || size == 0) return 0;
	*count = 1;
	return data;
}

int RemoveFontMemResourceEx(void *handle)
{
	return handle != 0;
}

static struct { void *map, *config; } maps[64];
static int map_count;

static void *real(const char *library, const char *name)
{
	void *handle = dlopen(library, RTLD_LAZY | RTLD_NOLOAD);
	return handle ? dlsym(handle, name) : dlsym(RTLD_NEXT, name);
}

void pango_fc_font_map_set_config(void *map, void *config)
{
	void (*set)(void *, void *) = real("libpangoft2-1.0.so.0", "pango_fc_font_map_set_config");
	set(map, config);
	if (map_count < 64) { maps[map_count].map = map; maps[map_count++].config = config; }
}

int FcConfigAppFontAddFile(void *config, const unsigned char *file)
{
	int (*add)(void *, const unsigned char *) = real("libfontconfig.so.1", "FcConfigAppFontAddFile");
	int added = add(config, file);
	void (*changed)(void *) = real("libpangoft2-1.0.so.0", "pango_fc_font_map_config_changed");
	for (int i = 0; i < map_count && added && changed; i++)
		if (maps[i].config == config) changed(maps[i].map);
	return added;
}
