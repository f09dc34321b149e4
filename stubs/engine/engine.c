/*
 * Engine stand-in: plays the part of the engine's native side and of the consoles' devices for the
 * managed core module. It embeds Mono as the engine's player does, answers every internal call of
 * the library from one value table (device file values, what setters stored, else zero), and
 * delivers the device file's `raise` lines as the engine delivers its notifications. It renders,
 * plays and connects nothing.
 *
 * engine [--device FILE] [--trace] LIBRARY.dll PROGRAM.exe [ARGS...]
 */
#define _GNU_SOURCE
#include <ctype.h>
#include <ffi.h>
#include <pthread.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <mono/jit/jit.h>
#include <mono/metadata/assembly.h>
#include <mono/metadata/debug-helpers.h>
#include <mono/metadata/mono-config.h>
#include <mono/metadata/attrdefs.h>
#include <mono/metadata/tokentype.h>

#define HDR (2 * sizeof(void *))

typedef enum { K_VOID, K_BOOL, K_I1, K_U1, K_I2, K_U2, K_I4, K_U4, K_I8, K_U8, K_R4, K_R8, K_PTR,
               K_STRING, K_OBJECT, K_ARRAY, K_STRUCT } Kind;

typedef struct {
    MonoClass *klass;
    char *cls, *member, *retmember, *display;
    int is_static, setter, paired, nsel, unpaid, create, self;
    int nparams;
    MonoType **pt;
    const char **pn;
    int *pout;
    MonoType *ret;
    ffi_cif cif;
    ffi_type **at;
} Binding;

typedef struct { char *key, *val; } Entry;
typedef struct { char *key; uint32_t handle; } Kept;

static Entry *table; static int ntable, ctable;
static Kept *kept; static int nkept, ckept;
static uint32_t *instances; static int ninstances, cinstances;
static Binding **bindings; static int nbindings, cbindings;
static int trace, next_handle;
static char root[128];
static pthread_mutex_t lock = PTHREAD_RECURSIVE_MUTEX_INITIALIZER_NP;

#define GROW(a, n, c) do { if ((n) == (c)) { (c) = (c) ? 2 * (c) : 64; (a) = realloc((a), (c) * sizeof(*(a))); } } while (0)

static char *normalize(const char *s)
{
    char *r = malloc(strlen(s) + 1), *o = r;
    for (; *s; s++) if (!isspace((unsigned char)*s)) *o++ = *s;
    *o = 0;
    return r;
}

static const char *table_get(const char *key)
{
    for (int i = ntable - 1; i >= 0; i--) if (!strcmp(table[i].key, key)) return table[i].val;
    return NULL;
}

static void table_set(const char *key, const char *val)
{
    char *k = normalize(key);
    for (int i = 0; i < ntable; i++)
        if (!strcmp(table[i].key, k)) { free(k); free(table[i].val); table[i].val = strdup(val); return; }
    GROW(table, ntable, ctable);
    table[ntable].key = k; table[ntable++].val = strdup(val);
}

/* Kinds and sizes of managed types */

static MonoType *underlying(MonoType *t)
{
    if (mono_type_get_type(t) == MONO_TYPE_VALUETYPE) {
        MonoClass *k = mono_class_from_mono_type(t);
        if (mono_class_is_enum(k)) return mono_class_enum_basetype(k);
    }
    return t;
}

static Kind kind_of(MonoType *t)
{
    switch (mono_type_get_type(underlying(t))) {
    case MONO_TYPE_VOID: return K_VOID;
    case MONO_TYPE_BOOLEAN: return K_BOOL;
    case MONO_TYPE_I1: return K_I1;
    case MONO_TYPE_U1: return K_U1;
    case MONO_TYPE_I2: return K_I2;
    case MONO_TYPE_U2: case MONO_TYPE_CHAR: return K_U2;
    case MONO_TYPE_I4: return K_I4;
    case MONO_TYPE_U4: return K_U4;
    case MONO_TYPE_I8: return K_I8;
    case MONO_TYPE_U8: return K_U8;
    case MONO_TYPE_R4: return K_R4;
    case MONO_TYPE_R8: return K_R8;
    case MONO_TYPE_STRING: return K_STRING;
    case MONO_TYPE_SZARRAY: case MONO_TYPE_ARRAY: return K_ARRAY;
    case MONO_TYPE_VALUETYPE: return K_STRUCT;
    case MONO_TYPE_GENERICINST: return mono_class_is_valuetype(mono_class_from_mono_type(t)) ? K_STRUCT : K_OBJECT;
    case MONO_TYPE_CLASS: case MONO_TYPE_OBJECT: return K_OBJECT;
    default: return K_PTR;
    }
}

static const int prim_size[] = { 0, 1, 1, 1, 2, 2, 4, 4, 8, 8, 4, 8, sizeof(void *), sizeof(void *),
                                  sizeof(void *), sizeof(void *) };

static ffi_type *prim_ffi(Kind k)
{
    static ffi_type *types[] = { &ffi_type_void, &ffi_type_uint8, &ffi_type_sint8, &ffi_type_uint8,
        &ffi_type_sint16, &ffi_type_uint16, &ffi_type_sint32, &ffi_type_uint32, &ffi_type_sint64,
        &ffi_type_uint64, &ffi_type_float, &ffi_type_double, &ffi_type_pointer, &ffi_type_pointer,
        &ffi_type_pointer, &ffi_type_pointer };
    return types[k];
}

typedef struct { int off; Kind k; } Elem;

static void flatten(MonoClass *k, int base, Elem **e, int *n, int *c)
{
    void *it = NULL;
    MonoClassField *f;
    while ((f = mono_class_get_fields(k, &it))) {
        if (mono_field_get_flags(f) & MONO_FIELD_ATTR_STATIC) continue;
        MonoType *t = mono_field_get_type(f);
        int off = base + mono_field_get_offset(f) - HDR;
        Kind fk = kind_of(t);
        if (fk == K_STRUCT) { flatten(mono_class_from_mono_type(t), off, e, n, c); continue; }
        GROW(*e, *n, *c);
        (*e)[(*n)++] = (Elem){ off, fk };
    }
}

static int elem_cmp(const void *a, const void *b) { return ((const Elem *)a)->off - ((const Elem *)b)->off; }

/* An ffi struct with the managed layout: the fields flattened in offset order, padded with bytes. */
static ffi_type *struct_ffi(MonoClass *k)
{
    uint32_t align;
    int size = mono_class_value_size(k, &align), n = 0, c = 0, pos = 0, m = 0;
    Elem *e = NULL;
    flatten(k, 0, &e, &n, &c);
    qsort(e, n, sizeof(Elem), elem_cmp);
    ffi_type **el = calloc(size + 1, sizeof(ffi_type *));
    for (int i = 0; i < n; i++) {
        int sz = prim_size[e[i].k];
        if (e[i].off < pos || e[i].off + sz > size) continue;
        while (pos < e[i].off) { el[m++] = &ffi_type_uint8; pos++; }
        if (e[i].off % sz) continue;
        el[m++] = prim_ffi(e[i].k); pos += sz;
    }
    while (pos < size) { el[m++] = &ffi_type_uint8; pos++; }
    free(e);
    ffi_type *t = calloc(1, sizeof(ffi_type));
    t->type = FFI_TYPE_STRUCT;
    t->elements = el;
    return t;
}

static ffi_type *arg_ffi(MonoType *t)
{
    if (mono_type_is_byref(t)) return &ffi_type_pointer;
    Kind k = kind_of(t);
    return k == K_STRUCT ? struct_ffi(mono_class_from_mono_type(t)) : prim_ffi(k);
}

/* Values as text */

static void format_prim(Kind k, const void *p, char *buf)
{
    switch (k) {
    case K_BOOL: strcpy(buf, *(const uint8_t *)p ? "true" : "false"); break;
    case K_I1: sprintf(buf, "%d", *(const int8_t *)p); break;
    case K_U1: sprintf(buf, "%u", *(const uint8_t *)p); break;
    case K_I2: sprintf(buf, "%d", *(const int16_t *)p); break;
    case K_U2: sprintf(buf, "%u", *(const uint16_t *)p); break;
    case K_I4: sprintf(buf, "%d", *(const int32_t *)p); break;
    case K_U4: sprintf(buf, "%u", *(const uint32_t *)p); break;
    case K_I8: sprintf(buf, "%lld", (long long)*(const int64_t *)p); break;
    case K_U8: sprintf(buf, "%llu", (unsigned long long)*(const uint64_t *)p); break;
    case K_R4: sprintf(buf, "%.9g", *(const float *)p); break;
    case K_R8: sprintf(buf, "%.17g", *(const double *)p); break;
    default: sprintf(buf, "%lld", (long long)*(const intptr_t *)p); break;
    }
}

static const char *parse_prim(Kind k, const char *s, void *p)
{
    char *end;
    while (isspace((unsigned char)*s)) s++;
    if (k == K_R4 || k == K_R8) {
        double d = strtod(s, &end);
        if (end == s) return s;
        if (k == K_R4) *(float *)p = (float)d; else *(double *)p = d;
        return end;
    }
    uint64_t v;
    if (!strncmp(s, "true", 4)) { v = 1; end = (char *)s + 4; }
    else if (!strncmp(s, "false", 5)) { v = 0; end = (char *)s + 5; }
    else if (*s == '-') v = (uint64_t)strtoll(s, &end, 0);
    else v = strtoull(s, &end, 0);
    if (end == s) return s;
    switch (k) {
    case K_BOOL: *(uint8_t *)p = v != 0; break;
    case K_I1: case K_U1: *(uint8_t *)p = (uint8_t)v; break;
    case K_I2: case K_U2: *(uint16_t *)p = (uint16_t)v; break;
    case K_I4: case K_U4: *(uint32_t *)p = (uint32_t)v; break;
    case K_I8: case K_U8: *(uint64_t *)p = v; break;
    default: *(intptr_t *)p = (intptr_t)v; break;
    }
    return end;
}

static void store_ref(void *p, MonoObject *o) { mono_gc_wbarrier_generic_store(p, o); }

/* Storing what a setter is given */

static void store(const char *key, MonoType *t, void *p)
{
    char buf[64];
    Kind k = kind_of(t);
    if (k == K_STRING) {
        MonoString *s = *(MonoString **)p;
        char *u = s ? mono_string_to_utf8(s) : NULL;
        table_set(key, u ? u : "");
        if (u) mono_free(u);
    } else if (k == K_STRUCT) {
        void *it = NULL;
        MonoClassField *f;
        while ((f = mono_class_get_fields(mono_class_from_mono_type(t), &it))) {
            if (mono_field_get_flags(f) & MONO_FIELD_ATTR_STATIC) continue;
            char *sub = malloc(strlen(key) + strlen(mono_field_get_name(f)) + 2);
            sprintf(sub, "%s.%s", key, mono_field_get_name(f));
            store(sub, mono_field_get_type(f), (char *)p + mono_field_get_offset(f) - HDR);
            free(sub);
        }
    } else if (k == K_ARRAY) {
        MonoArray *a = *(MonoArray **)p;
        if (!a) return;
        MonoClass *ec = mono_class_get_element_class(mono_object_get_class((MonoObject *)a));
        MonoType *et = mono_class_get_type(ec);
        Kind ek = kind_of(et);
        int n = mono_array_length(a), es = mono_array_element_size(mono_object_get_class((MonoObject *)a));
        if (ek > K_PTR) return;
        char *list = calloc(n * 32 + 1, 1);
        for (int i = 0; i < n; i++) {
            format_prim(ek, mono_array_addr_with_size(a, es, i), buf);
            if (i) strcat(list, " ");
            strcat(list, buf);
        }
        table_set(key, list);
        free(list);
    } else if (k != K_OBJECT) {
        format_prim(k, p, buf);
        table_set(key, buf);
    }
}

/* Reading: the full key first, then without the instance, the selector, or both */

typedef struct { const char *cls, *inst, *member, *sel; } Key;

static const char *lookup(const Key *key, const char *suffix)
{
    for (int i = 0; i < 4; i++) {
        char *k = malloc(strlen(key->cls) + strlen(key->inst) + strlen(key->member) + strlen(key->sel) + strlen(suffix) + 4);
        sprintf(k, "%s%s.%s%s%s", key->cls, i & 1 ? "" : key->inst, key->member, i & 2 ? "" : key->sel, suffix);
        char *n = normalize(k);
        const char *v = table_get(n);
        free(k); free(n);
        if (v) return v;
    }
    return NULL;
}

static void full_key(const Key *key, const char *suffix, char *out)
{
    sprintf(out, "%s%s.%s%s%s", key->cls, key->inst, key->member, key->sel, suffix);
}

static MonoObject *kept_object(const Key *key, const char *suffix, MonoClass *k)
{
    char buf[1024];
    full_key(key, suffix, buf);
    for (int i = 0; i < nkept; i++)
        if (!strcmp(kept[i].key, buf)) return mono_gchandle_get_target(kept[i].handle);
    MonoObject *o = mono_object_new(mono_domain_get(), k);
    mono_runtime_object_init(o);
    GROW(kept, nkept, ckept);
    kept[nkept].key = strdup(buf);
    kept[nkept++].handle = mono_gchandle_new(o, 0);
    return o;
}

/* Fills the value at p; zero says whether what has no entry is zeroed (results and out parameters). */
static void fill(const Key *key, const char *suffix, MonoType *t, void *p, int zero)
{
    Kind k = kind_of(t);
    const char *v = lookup(key, suffix);
    if (k == K_STRING) {
        if (v || zero) store_ref(p, (MonoObject *)mono_string_new(mono_domain_get(), v ? v : ""));
    } else if (k == K_STRUCT) {
        MonoClass *c = mono_class_from_mono_type(t);
        if (zero) memset(p, 0, mono_class_value_size(c, NULL));
        void *it = NULL;
        MonoClassField *f;
        while ((f = mono_class_get_fields(c, &it))) {
            if (mono_field_get_flags(f) & MONO_FIELD_ATTR_STATIC) continue;
            char *sub = malloc(strlen(suffix) + strlen(mono_field_get_name(f)) + 2);
            sprintf(sub, "%s.%s", suffix, mono_field_get_name(f));
            fill(key, sub, mono_field_get_type(f), (char *)p + mono_field_get_offset(f) - HDR, 0);
            free(sub);
        }
    } else if (k == K_ARRAY) {
        MonoClass *ac = mono_class_from_mono_type(t), *ec = mono_class_get_element_class(ac);
        Kind ek = kind_of(mono_class_get_type(ec));
        MonoArray *a = *(MonoArray **)p;
        if (zero) {
            int n = 0;
            for (const char *s = v; s && *s;) { char tmp[8]; const char *e = parse_prim(ek, s, tmp); if (e == s) break; n++; s = e; }
            a = mono_array_new(mono_domain_get(), ec, n);
            store_ref(p, (MonoObject *)a);
        }
        if (!a) return;
        int n = mono_array_length(a), es = mono_array_element_size(ac);
        if (ek == K_STRUCT) {
            for (int i = 0; i < n; i++) {
                char sub[256];
                snprintf(sub, sizeof sub, "%s[%d]", suffix, i);
                fill(key, sub, mono_class_get_type(ec), mono_array_addr_with_size(a, es, i), 0);
            }
        } else if (ek <= K_PTR) {
            const char *s = v;
            for (int i = 0; s && i < n; i++) {
                const char *e = parse_prim(ek, s, mono_array_addr_with_size(a, es, i));
                if (e == s) break;
                s = e;
            }
        }
    } else if (k == K_OBJECT) {
        if (zero) store_ref(p, kept_object(key, suffix, mono_class_from_mono_type(t)));
    } else if (v) {
        parse_prim(k, v, p);
    } else if (zero) {
        memset(p, 0, prim_size[k]);
    }
}

static void format_arg(MonoType *t, void *p, char *buf)
{
    Kind k = kind_of(t);
    if (mono_type_is_byref(t)) strcpy(buf, "&");
    else if (k == K_STRING) {
        MonoString *s = *(MonoString **)p;
        char *u = s ? mono_string_to_utf8(s) : NULL;
        if (!u) strcpy(buf, "null");
        else { snprintf(buf, 200, "\"%s\"", u); mono_free(u); }
    } else if (k <= K_PTR) format_prim(k, p, buf);
    else if (k == K_ARRAY && *(void **)p) sprintf(buf, "<array of %d>", (int)mono_array_length(*(MonoArray **)p));
    else if (k == K_OBJECT || k == K_ARRAY) strcpy(buf, *(void **)p ? "<object>" : "null");
    else strcpy(buf, "<struct>");
}

static int instance_id(MonoObject *o)
{
    for (int i = 0; i < ninstances; i++) if (mono_gchandle_get_target(instances[i]) == o) return i + 1;
    GROW(instances, ninstances, cinstances);
    instances[ninstances++] = mono_gchandle_new_weakref(o, 0);
    return ninstances;
}

static void instance_part(MonoClass *k, void *self, char *inst)
{
    if (!mono_class_is_valuetype(k)) { sprintf(inst, "[#%d]", instance_id(self)); return; }
    MonoClassField *f = mono_class_get_field_from_name(k, "m_Index");
    if (f) sprintf(inst, "[%d]", *(int32_t *)((char *)self + mono_field_get_offset(f) - HDR));
}

static void write_ret(Kind k, void *ret, void *val)
{
    switch (k) {
    case K_BOOL: case K_U1: *(ffi_arg *)ret = *(uint8_t *)val; break;
    case K_I1: *(ffi_sarg *)ret = *(int8_t *)val; break;
    case K_I2: *(ffi_sarg *)ret = *(int16_t *)val; break;
    case K_U2: *(ffi_arg *)ret = *(uint16_t *)val; break;
    case K_I4: *(ffi_sarg *)ret = *(int32_t *)val; break;
    case K_U4: *(ffi_arg *)ret = *(uint32_t *)val; break;
    default: memcpy(ret, val, prim_size[k]); break;
    }
}

static void handler(ffi_cif *cif, void *ret, void **args, void *data)
{
    Binding *b = data;
    char inst[64] = "", sel[512] = "", buf[256], trace_args[1024] = "";
    int a = 0;
    (void)cif;
    pthread_mutex_lock(&lock);
    if (!b->is_static) { instance_part(b->klass, *(void **)args[0], inst); a = 1; }
    if (b->self) instance_part(b->klass, *(void **)args[0], inst);
    int first = b->self, nsel = b->nsel;
    for (int i = first; i < b->nparams; i++) {
        format_arg(b->pt[i], args[a + i], buf);
        if (trace_args[0]) strcat(trace_args, ", ");
        if (strlen(trace_args) + strlen(buf) < sizeof trace_args - 8) strcat(trace_args, buf);
        if (i < nsel && kind_of(b->pt[i]) <= K_STRING && !mono_type_is_byref(b->pt[i])) {
            strcat(sel, sel[0] ? "," : "(");
            if (strlen(sel) + strlen(buf) < sizeof sel - 2) strcat(sel, buf);
        }
    }
    if (sel[0]) strcat(sel, ")");
    Key key = { b->cls, inst, b->member, sel };
    Kind rk = kind_of(b->ret);
    union { char bytes[8]; void *ptr; } small;
    void *rv = rk == K_STRUCT ? ret : &small;
    memset(&small, 0, sizeof small);

    if (b->unpaid) {
        if (rk == K_STRUCT) memset(ret, 0, mono_class_value_size(mono_class_from_mono_type(b->ret), NULL));
        for (int i = 0; i < b->nparams; i++)
            if (b->pout[i] == 2) {
                Kind k = kind_of(b->pt[i]);
                void *p = *(void **)args[a + i];
                if (k == K_STRING || k == K_OBJECT || k == K_ARRAY) store_ref(p, NULL);
                else if (k == K_STRUCT) memset(p, 0, mono_class_value_size(mono_class_from_mono_type(b->pt[i]), NULL));
                else memset(p, 0, prim_size[k]);
            }
    } else if (b->setter) {
        int nvalues = b->nparams - nsel;
        for (int i = nsel; i < b->nparams; i++) {
            void *p = mono_type_is_byref(b->pt[i]) ? *(void **)args[a + i] : args[a + i];
            if (nvalues == 1) full_key(&key, "", buf);
            else if (b->paired) { char sfx[128]; snprintf(sfx, sizeof sfx, ".%s", b->pn[i]); full_key(&key, sfx, buf); }
            else snprintf(buf, sizeof buf, "%s%s.%s", b->cls, inst, b->pn[i]);
            store(buf, b->pt[i], p);
        }
        if (rk != K_VOID) { Key rkey = { b->cls, inst, b->retmember, sel }; fill(&rkey, "", b->ret, rv, 1); }
    } else {
        int nout = rk != K_VOID;
        for (int i = first; i < b->nparams; i++) nout += b->pout[i] != 0;
        if (rk != K_VOID) fill(&key, "", b->ret, rv, 1);
        for (int i = first; i < b->nparams; i++) {
            if (!b->pout[i]) continue;
            char sfx[128] = "";
            if (nout > 1) snprintf(sfx, sizeof sfx, ".%s", b->pn[i]);
            void *p = mono_type_is_byref(b->pt[i]) ? *(void **)args[a + i] : args[a + i];
            if (b->create && kind_of(b->pt[i]) == K_PTR && b->pout[i] == 2) *(intptr_t *)p = ++next_handle;
            else fill(&key, sfx, b->pt[i], p, b->pout[i] == 2);
        }
    }
    if (rk != K_VOID && rk != K_STRUCT) write_ret(rk, ret, rv);
    if (trace) {
        if (rk == K_VOID) strcpy(buf, "void"); else format_arg(b->ret, rv, buf);
        fprintf(stderr, "engine: %s%s.%s(%s) -> %s\n", b->cls, inst, b->display, trace_args, buf);
    }
    pthread_mutex_unlock(&lock);
}

/* Registration */

static char *class_path(MonoClass *k, char sep, int strip_root)
{
    MonoClass *outer = mono_class_get_nesting_type(k);
    char *r;
    if (outer) {
        char *o = class_path(outer, sep, strip_root);
        r = malloc(strlen(o) + strlen(mono_class_get_name(k)) + 2);
        sprintf(r, "%s%c%s", o, sep, mono_class_get_name(k));
        free(o);
        return r;
    }
    const char *ns = mono_class_get_namespace(k);
    if (strip_root) {
        size_t n = strlen(root);
        if (!strncmp(ns, root, n) && (ns[n] == 0 || ns[n] == '.')) ns += n + (ns[n] == '.');
    }
    r = malloc(strlen(ns) + strlen(mono_class_get_name(k)) + 2);
    sprintf(r, "%s%s%s", ns, *ns ? "." : "", mono_class_get_name(k));
    return r;
}

static const char *strip(const char *name, int *setter)
{
    static const char *props[] = { "INTERNAL_get_", "INTERNAL_set_", "get_", "set_" };
    for (int i = 0; i < 4; i++)
        if (!strncmp(name, props[i], strlen(props[i]))) { *setter = i & 1; return name + strlen(props[i]); }
    if (!strncmp(name, "INTERNAL_CALL_", 14)) name += 14;
    else if (!strncmp(name, "Internal_", 9)) name += 9;
    *setter = !strncmp(name, "Set", 3) && isupper((unsigned char)name[3]);
    return name;
}

static void add_binding(MonoMethod *m)
{
    Binding *b = calloc(1, sizeof(Binding));
    MonoMethodSignature *sig = mono_method_signature(m);
    const char *name = mono_method_get_name(m);
    b->klass = mono_method_get_class(m);
    b->cls = class_path(b->klass, '.', 1);
    b->display = strdup(name);
    const char *s = strip(name, &b->setter);
    b->retmember = strdup(s);
    b->member = strdup(s + ((!strncmp(s, "Get", 3) || !strncmp(s, "Set", 3)) && isupper((unsigned char)s[3]) ? 3 : 0));
    if (!strcmp(name, "LoadFromByteArray")) { b->setter = 1; free(b->member); b->member = strdup("SaveToByteArray"); }
    b->is_static = !mono_signature_is_instance(sig);
    b->unpaid = !strcmp(mono_class_get_name(b->klass), "PS4DRM");
    b->create = !strncmp(b->member, "Create", 6);
    b->nparams = mono_signature_get_param_count(sig);
    b->pt = calloc(b->nparams + 1, sizeof(MonoType *));
    b->pn = calloc(b->nparams + 1, sizeof(char *));
    b->pout = calloc(b->nparams + 1, sizeof(int));
    mono_method_get_param_names(m, b->pn);
    void *it = NULL;
    for (int i = 0; i < b->nparams; i++) {
        b->pt[i] = mono_signature_get_params(sig, &it);
        if (mono_type_is_byref(b->pt[i])) b->pout[i] = mono_signature_param_is_out(sig, i) ? 2 : 1;
        else if (kind_of(b->pt[i]) == K_ARRAY && !b->setter) b->pout[i] = 1;
    }
    b->self = b->is_static && b->nparams && mono_type_is_byref(b->pt[0]) && !strcmp(b->pn[0], "self");
    for (b->nsel = b->self; b->nsel < b->nparams && !b->pout[b->nsel]; b->nsel++);
    b->ret = mono_signature_get_return_type(sig);
    int n = b->nparams + !b->is_static;
    b->at = calloc(n + 1, sizeof(ffi_type *));
    int a = 0;
    if (!b->is_static) b->at[a++] = &ffi_type_pointer;
    for (int i = 0; i < b->nparams; i++) b->at[a++] = arg_ffi(b->pt[i]);
    ffi_type *rt = arg_ffi(b->ret);
    void *code;
    ffi_closure *cl = ffi_closure_alloc(sizeof(ffi_closure), &code);
    if (ffi_prep_cif(&b->cif, FFI_DEFAULT_ABI, n, rt, b->at) != FFI_OK ||
        ffi_prep_closure_loc(cl, &b->cif, handler, b, code) != FFI_OK) {
        fprintf(stderr, "engine: cannot bind %s.%s\n", b->cls, name);
        exit(2);
    }
    char *full = class_path(b->klass, '/', 0);
    char *icall = malloc(strlen(full) + strlen(name) + 3);
    sprintf(icall, "%s::%s", full, name);
    mono_add_internal_call(icall, code);
    free(full); free(icall);
    GROW(bindings, nbindings, cbindings);
    bindings[nbindings++] = b;
}

/* A setter's selectors are the inputs of the getter that it pairs with. */
static void pair_setters(void)
{
    for (int i = 0; i < nbindings; i++) {
        Binding *s = bindings[i];
        if (!s->setter) continue;
        for (int j = 0; j < nbindings; j++) {
            Binding *g = bindings[j];
            if (g->setter || g->klass != s->klass || strcmp(g->member, s->member)) continue;
            s->paired = 1;
            s->nsel = g->nsel - g->self + s->self;
        }
        if (!s->paired) s->nsel = s->self;
    }
}

static void register_bindings(MonoImage *image)
{
    int rows = mono_image_get_table_rows(image, MONO_TABLE_METHOD);
    for (int i = 1; i <= rows; i++) {
        MonoMethod *m = mono_get_method(image, MONO_TOKEN_METHOD_DEF | i, NULL);
        uint32_t iflags = 0;
        if (!m) continue;
        mono_method_get_flags(m, &iflags);
        if (!(iflags & MONO_METHOD_IMPL_ATTR_INTERNAL_CALL)) continue;
        if (!root[0]) {
            const char *ns = mono_class_get_namespace(mono_method_get_class(m));
            snprintf(root, sizeof root, "%.*s", (int)strcspn(ns, "."), ns);
        }
        add_binding(m);
    }
    pair_setters();
}

static void print_exception(MonoObject *exc)
{
    MonoString *text = mono_object_to_string(exc, NULL);
    char *u = text ? mono_string_to_utf8(text) : NULL;
    fprintf(stderr, "Unhandled exception: %s\n", u ? u : "?");
    if (u) mono_free(u);
}

/* Device file */

static char **raises; static int nraises, craises;

static void load_device(const char *path)
{
    FILE *f = fopen(path, "r");
    char line[4096];
    if (!f) { perror(path); exit(2); }
    while (fgets(line, sizeof line, f)) {
        char *s = line, *e;
        line[strcspn(line, "\r\n")] = 0;
        while (isspace((unsigned char)*s)) s++;
        if (!*s || *s == '#') continue;
        if (!strncmp(s, "raise ", 6)) { GROW(raises, nraises, craises); raises[nraises++] = strdup(s + 6); continue; }
        if (!(e = strchr(s, '='))) { fprintf(stderr, "engine: %s: not understood: %s\n", path, s); exit(2); }
        *e++ = 0;
        while (isspace((unsigned char)*e)) e++;
        table_set(s, e);
    }
    fclose(f);
}

static int raise_line(MonoImage *image, const char *line)
{
    char *s = strdup(line), *open = strchr(s, '('), *close = strrchr(s, ')');
    if (!open || !close) { fprintf(stderr, "engine: raise: not understood: %s\n", line); return 1; }
    *open = 0; *close = 0;
    char *dot = strrchr(s, '.'), *method = dot + 1;
    *dot = 0;
    char *cdot = strrchr(s, '.'), *cname = cdot ? cdot + 1 : s;
    char ns[256];
    if (cdot) { *cdot = 0; snprintf(ns, sizeof ns, "%s.%s", root, s); } else snprintf(ns, sizeof ns, "%s", root);
    char *argv[16]; int argc = 0;
    for (char *p = open + 1; *p && argc < 16;) {
        while (isspace((unsigned char)*p)) p++;
        if (!*p) break;
        char *q = p;
        if (*q == '"') { q = strchr(q + 1, '"'); q = q ? q + 1 : p + strlen(p); }
        q += strcspn(q, ",");
        char *next = *q ? q + 1 : q;
        *q = 0;
        argv[argc++] = p;
        p = next;
    }
    MonoClass *k = mono_class_from_name(image, ns, cname);
    MonoMethod *m = k ? mono_class_get_method_from_name(k, method, argc) : NULL;
    if (!m) { fprintf(stderr, "engine: raise: no method %s.%s.%s/%d\n", ns, cname, method, argc); free(s); return 1; }
    MonoMethodSignature *sig = mono_method_signature(m);
    void *params[16]; uint64_t store_[16][8];
    void *it = NULL;
    for (int i = 0; i < argc; i++) {
        MonoType *t = mono_signature_get_params(sig, &it);
        Kind kd = kind_of(t);
        char *v = argv[i];
        while (*v && isspace((unsigned char)v[strlen(v) - 1])) v[strlen(v) - 1] = 0;
        memset(store_[i], 0, sizeof store_[i]);
        if (kd == K_STRING) {
            if (*v == '"') { v++; v[strcspn(v, "\"")] = 0; }
            params[i] = mono_string_new(mono_domain_get(), v);
        } else if (kd == K_OBJECT || kd == K_ARRAY) params[i] = NULL;
        else { if (kd != K_STRUCT) parse_prim(kd, v, store_[i]); params[i] = store_[i]; }
    }
    if (trace) fprintf(stderr, "engine: raise %s\n", line);
    MonoObject *exc = NULL;
    mono_runtime_invoke(m, NULL, params, &exc);
    free(s);
    if (exc) { print_exception(exc); return 1; }
    return 0;
}

int main(int argc, char **argv)
{
    const char *device = NULL;
    int i = 1;
    for (; i < argc; i++) {
        if (!strcmp(argv[i], "--trace")) trace = 1;
        else if (!strcmp(argv[i], "--device") && i + 1 < argc) device = argv[++i];
        else break;
    }
    if (argc - i < 2) {
        fprintf(stderr, "usage: engine [--device FILE] [--trace] LIBRARY.dll PROGRAM.exe [ARGS...]\n");
        return 2;
    }
    if (device) load_device(device);
    /* Threads that wait for the value table's lock are suspended by signal when the GC runs. */
    setenv("MONO_THREADS_SUSPEND", "preemptive", 1);
    mono_config_parse(NULL);
    MonoDomain *domain = mono_jit_init(argv[i + 1]);
    MonoAssembly *lib = mono_domain_assembly_open(domain, argv[i]);
    MonoAssembly *prog = mono_domain_assembly_open(domain, argv[i + 1]);
    if (!lib || !prog) { fprintf(stderr, "engine: cannot open %s\n", lib ? argv[i + 1] : argv[i]); return 2; }
    MonoImage *image = mono_assembly_get_image(lib);
    register_bindings(image);
    MonoImage *pimage = mono_assembly_get_image(prog);
    MonoMethod *entry = mono_get_method(pimage, mono_image_get_entry_point(pimage), NULL);
    MonoObject *exc = NULL;
    mono_runtime_set_main_args(argc - i - 1, argv + i + 1);
    MonoArray *args = mono_array_new(domain, mono_get_string_class(), argc - i - 2);
    for (int a = i + 2; a < argc; a++) mono_array_setref(args, a - i - 2, mono_string_new(domain, argv[a]));
    void *params[] = { args };
    MonoObject *result = mono_runtime_invoke(entry, NULL, params, &exc);
    int rc = exc ? 1 : result ? *(int *)mono_object_unbox(result) : 0;
    if (exc) print_exception(exc);
    for (int r = 0; r < nraises && !exc; r++)
        if (raise_line(image, raises[r])) { rc = 1; break; }
    fflush(stdout);
    exit(rc);
}
