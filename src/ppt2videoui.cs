/*
 * Declares managed types for a dialog layer that publishes either to a local file or to YouTube,
 * along with fixed-size opaque structs whose native contents are hidden from managed code.
 * TypeBinder resolves reflection method calls against a type list given up front, and accepts int
 * or uint where an enum parameter is expected. ModuleUninitializer is a lock-guarded singleton
 * stack of EventHandlers. It runs them when the AppDomain unloads or the process exits.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security;
using System.Threading;

namespace PPT2VideoUI
{
    public delegate void BrowseOutputFolderEventHandler(Object sender, BrowseOutputFolderEventArgs args);

    /// <summary>
    /// The declared size of 8 bytes comes from StructLayout, and the single private field gives no
    /// managed access. It is handled only through pointers, as in the interface below.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size=8)]
    [NativeCppClass]
    public struct IUIDialogNativeEventHandler
    {
        private long value;
    }

    /// <summary>
    /// SubscribeEvent takes a native character pointer for the event name. Its bool result is
    /// marshalled as a one-byte value (U1).
    /// </summary>
    internal interface IUIDialogNativeEventHandlerSupport
    {
        unsafe IUIDialogNativeEventHandler* NativeEventHandler { get; set; }

        [return: MarshalAs(UnmanagedType.U1)]
        unsafe bool SubscribeEvent(char* eventName);
    }

    public enum PublishMode
    {
        LocalFile = 0,
        YouTube = 1,
    }

    internal partial class TypeBinder : Binder
    {
        /// <summary>
        /// Set once in the constructor, these types decide BindToMethod's choice whatever argument
        /// values the caller passes.
        /// </summary>
        private Type[] m_types;

        public TypeBinder(Type[] types)
        {
            m_types = types;
        }

        public override FieldInfo BindToField(BindingFlags bindingAttr, FieldInfo[] match, Object value, CultureInfo culture)
        {
            return null;
        }

        public override MethodBase BindToMethod(BindingFlags bindingAttr, MethodBase[] candidates, ref Object[] args, ParameterModifier[] modifiers, CultureInfo culture, String[] names, out Object state)
        {
            // State is always null, which matches ReorderArgumentArray doing nothing.
            state = null;
            return FindMatchingMethod(candidates, m_types);
        }

        public override MethodBase SelectMethod(BindingFlags bindingAttr, MethodBase[] candidates, Type[] providedTypes, ParameterModifier[] modifiers)
        {
            return FindMatchingMethod(candidates, providedTypes);
        }

        /// <summary>
        /// Returns the first candidate, in array order, whose every parameter accepts the type at
        /// the same index. For example, with candidates f(object) then f(string) and types
        /// [string], f(object) wins because it comes first. A parameterless candidate always
        /// matches, and extra types past the parameter count are ignored.
        /// </summary>
        private static MethodBase FindMatchingMethod(MethodBase[] candidates, Type[] types)
        {
            foreach (MethodBase candidate in candidates)
            {
                ParameterInfo[] parameters = candidate.GetParameters();
                bool castable = true;
                for (int i = 0; i < parameters.Length; i++)
                {
                    if (!AreTypesCastable(parameters[i].ParameterType, types[i]))
                    {
                        castable = false;
                        break;
                    }
                }
                if (castable)
                {
                    return candidate;
                }
            }
            return null;
        }

        /// <summary>
        /// Property selection, field binding and ChangeType all return null, so this binder only
        /// serves method lookups.
        /// </summary>
        public override PropertyInfo SelectProperty(BindingFlags bindingAttr, PropertyInfo[] match, Type returnType, Type[] indexes, ParameterModifier[] modifiers)
        {
            return null;
        }

        public override Object ChangeType(Object value, Type type, CultureInfo culture)
        {
            return null;
        }

        public override void ReorderArgumentArray(ref Object[] args, Object state)
        {
        }

        /// <summary>
        /// Accepts either plain assignability or an enum target given int or uint. For example, a
        /// PublishMode parameter accepts int but not long.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool AreTypesCastable(Type targetType, Type typeToBeCasted)
        {
            if (targetType.IsAssignableFrom(typeToBeCasted))
            {
                return true;
            }
            if (targetType.IsEnum)
            {
                if (typeToBeCasted == typeof(int) || typeToBeCasted == typeof(uint))
                {
                    return true;
                }
            }
            return false;
        }
    }

    [StructLayout(LayoutKind.Sequential, Size=8)]
    [NativeCppClass]
    internal struct AutoHandler
    {
        private long value;
    }
}

namespace CrtImplementationDetails
{
    /// <summary>
    /// Handlers are pushed by AddHandler and run together by SingletonDomainUnload. Both methods
    /// hold the same lock.
    /// </summary>
    internal class ModuleUninitializer : Stack
    {
        private static Object @lock;
        internal static ModuleUninitializer _ModuleUninitializer;

        [SecuritySafeCritical]
        internal void AddHandler(EventHandler handler)
        {
            bool lockTaken = false;
            // The constrained region and PrepareDelegate prepare the handler in advance, so
            // calling it later during unload needs no further preparation.
            RuntimeHelpers.PrepareConstrainedRegions();
            try
            {
                Monitor.Enter(@lock, ref lockTaken);
                RuntimeHelpers.PrepareDelegate(handler);
                Push(handler);
            }
            finally
            {
                // Exits only if Enter actually took the lock, so a failed Enter never releases a
                // lock it did not hold.
                if (lockTaken)
                {
                    Monitor.Exit(@lock);
                }
            }
        }

        [SecurityCritical]
        static ModuleUninitializer()
        {
            // The lock is created before the instance, so it exists before any handler can be
            // added.
            @lock = new Object();
            _ModuleUninitializer = new ModuleUninitializer();
        }

        [SecuritySafeCritical]
        private ModuleUninitializer()
        {
            EventHandler handler = new EventHandler(SingletonDomainUnload);
            // One delegate is attached to both events, so either teardown path runs the stored
            // handlers.
            AppDomain.CurrentDomain.DomainUnload += handler;
            AppDomain.CurrentDomain.ProcessExit += handler;
        }

        [SecurityCritical]
        [PrePrepareMethod]
        private void SingletonDomainUnload(Object source, EventArgs arguments)
        {
            bool lockTaken = false;
            RuntimeHelpers.PrepareConstrainedRegions();
            try
            {
                Monitor.Enter(@lock, ref lockTaken);
                // Stack enumeration is last-in-first-out, so the handler added last runs first.
                // Handlers are not popped.
                foreach (EventHandler handler in this)
                {
                    handler(source, arguments);
                }
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(@lock);
                }
            }
        }
    }

    [StructLayout(LayoutKind.Sequential, Size=8)]
    [NativeCppClass]
    internal struct LanguageSupport
    {
        private long value;
    }
}

[StructLayout(LayoutKind.Sequential, Size=4)]
[NativeCppClass]
internal struct HWND__
{
    private int value;
}

[StructLayout(LayoutKind.Sequential, Size=8)]
[NativeCppClass]
internal struct ICLRRuntimeHost
{
    private long value;
}

[StructLayout(LayoutKind.Sequential, Size=8)]
[NativeCppClass]
internal struct ICorRuntimeHost
{
    private long value;
}

[StructLayout(LayoutKind.Sequential, Size=8)]
[NativeCppClass]
internal struct IUnknown
{
    private long value;
}

/// <summary>
/// The layout declares 24 bytes, while the one field covers only the first 8.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size=24)]
[NativeCppClass]
internal struct NativeValue
{
    private long value;
}

/// <summary>
/// Explicit layout places the field at offset 0 within 16 bytes.
/// </summary>
[StructLayout(LayoutKind.Explicit, Size=16)]
[NativeCppClass]
internal struct ValueStorage
{
    [FieldOffset(0)]
    private long value;
}

[StructLayout(LayoutKind.Sequential, Size=16)]
[NativeCppClass]
internal struct _EXCEPTION_POINTERS
{
    private long value;
}

/// <summary>
/// UnsafeValueType makes the runtime apply buffer-overrun checks to locals of this 16-byte struct.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size=16)]
[UnsafeValueType]
[NativeCppClass]
internal struct _GUID
{
    private int value;
}

[StructLayout(LayoutKind.Sequential, Size=16)]
[UnsafeValueType]
[NativeCppClass]
internal struct __s_GUID
{
    private int value;
}

[StructLayout(LayoutKind.Sequential, Size=8)]
[NativeCppClass]
internal struct NativeHandle
{
    private long value;
}
