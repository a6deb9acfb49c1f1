/* STAND-IN for two entry points of Windows' gdi32.dll, which Mono does not have (mapped with a dllmap in
   App.config). WorkflowTheme registers its embedded font with AddFontMemResourceEx before it adds the same
   bytes to a PrivateFontCollection, which is what draws the text under Mono; here the call only reports
   success, and the remove call succeeds.

   Also a STAND-IN for user32.dll's BeginPaint / EndPaint, which the WebView2 control calls on WM_PAINT and
   Mono lacks (mapped for that assembly by Microsoft.Web.WebView2.WinForms.dll.config): BeginPaint marks the
   window painted and gives no device context, so the control draws nothing, and EndPaint succeeds.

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

/* Windows' BeginPaint validates the window's update region. Mono keeps that region in its own window record
   and clears it only in XplatUI.PaintEventStart, which the control never reaches; left pending, the window
   is sent WM_PAINT again at once, for ever. So BeginPaint starts and ends Mono's paint of the client area
   through Mono's embedding API, and gives no device context. */
void *BeginPaint(void *window, void *paint)
{
	void *(*image)(const char *) = dlsym(RTLD_DEFAULT, "mono_image_loaded");
	void *(*type)(void *, const char *, const char *) = dlsym(RTLD_DEFAULT, "mono_class_from_name");
	void *(*method)(void *, const char *, int) = dlsym(RTLD_DEFAULT, "mono_class_get_method_from_name");
	void *(*invoke)(void *, void *, void **, void **) = dlsym(RTLD_DEFAULT, "mono_runtime_invoke");
	void *(*unbox)(void *) = dlsym(RTLD_DEFAULT, "mono_object_unbox");
	void *forms = image("System.Windows.Forms"), *xplat = type(forms, "System.Windows.Forms", "XplatUI");
	void *zero = 0, *error = 0;
	int wm_paint = 15;
	char client = 1;
	void *create[] = { &window, &wm_paint, &zero, &zero };
	void *message = invoke(method(type(forms, "System.Windows.Forms", "Message"), "Create", 4), 0, create, &error);
	void *args[] = { unbox(message), &window, &client, 0 };
	(void)paint;
	args[3] = invoke(method(xplat, "PaintEventStart", 3), 0, args, &error);
	if (!error) invoke(method(xplat, "PaintEventEnd", 4), 0, args, &error);
	return 0;
}

int EndPaint(void *window, const void *paint)
{
	(void)window; (void)paint;
	return 1;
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
