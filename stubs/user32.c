/*
 * Stand-in for the user32.dll calls that mainForm makes, built as libuser32.so for Mono away
 * from Windows.
 *
 * GetFocus returns the handle of the focused control as Mono's own window system knows it, by
 * calling the internal System.Windows.Forms.XplatUI.GetFocus() through the Mono runtime that is
 * already loaded in the process, so that Control.FromHandle finds the control. The keyboard hook
 * calls install nothing: F5 reaches Refresh through the menu's shortcut key instead.
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <stddef.h>

typedef void *(*image_loaded_fn)(const char *name);
typedef void *(*class_from_name_fn)(void *image, const char *name_space, const char *name);
typedef void *(*method_from_name_fn)(void *klass, const char *name, int param_count);
typedef void *(*runtime_invoke_fn)(void *method, void *obj, void **params, void **exc);
typedef void *(*object_unbox_fn)(void *obj);

void *GetFocus(void)
{
    image_loaded_fn image_loaded = (image_loaded_fn)dlsym(RTLD_DEFAULT, "mono_image_loaded");
    class_from_name_fn class_from_name = (class_from_name_fn)dlsym(RTLD_DEFAULT, "mono_class_from_name");
    method_from_name_fn method_from_name = (method_from_name_fn)dlsym(RTLD_DEFAULT, "mono_class_get_method_from_name");
    runtime_invoke_fn runtime_invoke = (runtime_invoke_fn)dlsym(RTLD_DEFAULT, "mono_runtime_invoke");
    object_unbox_fn object_unbox = (object_unbox_fn)dlsym(RTLD_DEFAULT, "mono_object_unbox");
    void *image, *klass, *method, *result, *exc = NULL;

    if (!image_loaded || !class_from_name || !method_from_name || !runtime_invoke || !object_unbox)
        return NULL;
    if (!(image = image_loaded("System.Windows.Forms")))
        return NULL;
    if (!(klass = class_from_name(image, "System.Windows.Forms", "XplatUI")))
        return NULL;
    if (!(method = method_from_name(klass, "GetFocus", 0)))
        return NULL;
    result = runtime_invoke(method, NULL, NULL, &exc);
    if (!result || exc)
        return NULL;
    return *(void **)object_unbox(result);
}

/* Returns a non-zero handle without installing a hook. */
int SetWindowsHookEx(int hookType, void *callback, int instance, int threadID)
{
    (void)hookType; (void)callback; (void)instance; (void)threadID;
    return 1;
}

int CallNextHookEx(int hookHandle, int code, int wparam, int lparam)
{
    (void)hookHandle; (void)code; (void)wparam; (void)lparam;
    return 0;
}

int UnhookWindowsHookEx(int hookHandle)
{
    (void)hookHandle;
    return 1;
}
