/*
 * Stand-in VST 2.4 plugins for trying VSTWrapperBuilder's scan here, where Windows plugin DLLs
 * cannot load. One source, built as shared libraries named *.dll:
 *   VstShell.dll       (-DSHELL)     a shell holding four sub-plugins;
 *   VstSynth.dll                     a single instrument;
 *   Unnamed.v1.dll     (-DNAMELESS)  the same instrument with an empty name.
 */
#include <stdint.h>
#include <string.h>

typedef struct AEffect AEffect;
typedef intptr_t (*audioMasterCallback)(AEffect *effect, int32_t opcode, int32_t index, intptr_t value, void *ptr, float opt);

struct AEffect
{
    int32_t magic;
    audioMasterCallback dispatcher;
    void *process, *setParameter, *getParameter;
    int32_t numPrograms, numParams, numInputs, numOutputs, flags;
    intptr_t resvd1, resvd2;
    int32_t initialDelay, realQualities, offQualities;
    float ioRatio;
    void *object, *user;
    int32_t uniqueID, version;
    void *processReplacing, *processDoubleReplacing;
    char future[56];
};

#define ID(a, b, c, d) (((a) << 24) | ((b) << 16) | ((c) << 8) | (d))

#ifdef SHELL
#define CATEGORY 10 /* kPlugCategShell */
#define NAME "Vst Shell"
#define UID ID('S', 'h', 'e', 'l')
static const struct { const char *name; int32_t id, inputs, outputs; } subPlugins[] = {
    { "Comp Mono", ID('C', 'm', 'p', 'M'), 1, 1 },
    { "Comp Stereo", ID('C', 'm', 'p', 'S'), 2, 2 },
    { "Verb Surround", ID('V', 'r', 'b', 'S'), 2, 6 },
    { "EQ 1/3 Oct", ID('E', 'q', '3', 'O'), 2, 2 },
};
static unsigned nextSubPlugin;
#else
#define CATEGORY 2 /* kPlugCategSynth */
#ifdef NAMELESS
#define NAME ""
#else
#define NAME "Vst Synth"
#endif
#define UID ID('S', 'y', 'n', 't')
#endif

static AEffect effect;

static intptr_t dispatcher(AEffect *e, int32_t opcode, int32_t index, intptr_t value, void *ptr, float opt)
{
    AEffect *self = e->object; /* as a plugin finds its instance */
    switch (opcode)
    {
    case 35: /* effGetPlugCategory */
        return CATEGORY;
    case 45: /* effGetEffectName */
        strcpy(ptr, NAME);
        return 1;
    case 58: /* effGetVstVersion */
        return 2400;
#ifdef SHELL
    case 70: /* effShellGetNextPlugin */
        if (nextSubPlugin == sizeof subPlugins / sizeof subPlugins[0])
            return 0;
        strcpy(ptr, subPlugins[nextSubPlugin].name);
        self->numInputs = subPlugins[nextSubPlugin].inputs;
        self->numOutputs = subPlugins[nextSubPlugin].outputs;
        return subPlugins[nextSubPlugin++].id;
#endif
    }
    return 0;
}

AEffect *main(audioMasterCallback audioMaster)
{
    if (audioMaster(NULL, 1 /* audioMasterVersion */, 0, 0, NULL, 0) == 0)
        return NULL;
#ifdef SHELL
    nextSubPlugin = 0;
#endif
    effect.magic = ID('V', 's', 't', 'P');
    effect.dispatcher = dispatcher;
    effect.numInputs = CATEGORY == 2 ? 0 : 2;
    effect.numOutputs = 2;
    effect.object = &effect;
    effect.uniqueID = UID;
    effect.version = 1;
    return &effect;
}
