using System;
using System.Runtime.InteropServices;

namespace VSTWrapperBuilder
{
    /// <summary>
    /// The part of the VST 2.4 plugin interface that the builder uses to scan a plugin.
    /// </summary>
    public static class VstSdk
    {
        public const int VST_MAGIC = 0x56737450; // 'VstP'

        // Host opcodes (plugin to host)
        public const int audioMasterVersion = 1;
        public const int audioMasterCanDo = 37;

        // Plugin opcodes (host to plugin)
        public const int effGetPlugCategory = 35;
        public const int effGetEffectName = 45;
        public const int effGetVstVersion = 58;
        public const int effShellGetNextPlugin = 70;

        // Plugin categories
        public const int kPlugCategSynth = 2;
        public const int kPlugCategShell = 10;

        /// <summary>
        /// The host callback. The plugin's dispatcher has the same signature and is called
        /// through it as well.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate IntPtr audioMasterCallback(ref AEffect effect, int opcode, int index, IntPtr value, IntPtr ptr, float opt);

        /// <summary>
        /// The plugin's description, as main returns it. It stays blittable, so a callback may
        /// be given a NULL effect. The members after version are not declared.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct AEffect
        {
            public int magic;
            public IntPtr dispatcher;
            public IntPtr process;
            public IntPtr setParameter;
            public IntPtr getParameter;
            public int numPrograms;
            public int numParams;
            public int numInputs;
            public int numOutputs;
            public int flags;
            public IntPtr resvd1;
            public IntPtr resvd2;
            public int initialDelay;
            public int realQualities;
            public int offQualities;
            public float ioRatio;
            public IntPtr @object;
            public IntPtr user;
            public int uniqueID;
            public int version;
        }

        public class AEffectWrapper
        {
            public AEffect aeffect;

            /// <summary>
            /// Calls the plugin's dispatcher and returns its answer.
            /// </summary>
            public IntPtr Dispatch(int opcode, int index, IntPtr value, IntPtr ptr, float opt)
            {
                audioMasterCallback dispatcher = (audioMasterCallback)Marshal.GetDelegateForFunctionPointer(aeffect.dispatcher, typeof(audioMasterCallback));
                return dispatcher(ref aeffect, opcode, index, value, ptr, opt);
            }
        }
    }
}
