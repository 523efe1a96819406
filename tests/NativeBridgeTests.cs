using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using PPT2VideoUI;
using Xunit;

public unsafe class NativeBridgeTests
{
    [UnmanagedFunctionPointer(CallingConvention.ThisCall)]
    private delegate void OnEventCallback(IntPtr self, IntPtr eventName);

    [Fact]
    public void SubscribedEventsReachTheNativeReceiver()
    {
        var owner = new Label();
        var support = new UIDialogNativeEventHandlerSupport(owner);
        var received = new List<string>();
        IntPtr receiver = IntPtr.Zero;
        OnEventCallback callback = (self, name) =>
        {
            Assert.Equal(receiver, self);
            Assert.True(support.EventBeingHandled);
            received.Add(Marshal.PtrToStringUni(name));
        };
        IntPtr table = Marshal.AllocHGlobal(IntPtr.Size);
        receiver = Marshal.AllocHGlobal(IntPtr.Size);
        try
        {
            Marshal.WriteIntPtr(table, Marshal.GetFunctionPointerForDelegate(callback));
            Marshal.WriteIntPtr(receiver, table);

            fixed (char* textChanged = "onTextChanged", controlAdded = "onControlAdded",
                   noPrefix = "TextChanged", unknown = "onNoSuchEvent")
            {
                Assert.True(support.SubscribeEvent(textChanged));
                Assert.True(support.SubscribeEvent(controlAdded));
                Assert.False(support.SubscribeEvent(noPrefix));
                Assert.False(support.SubscribeEvent(unknown));
            }

            owner.Text = "before a receiver is set";
            support.NativeEventHandler = (IUIDialogNativeEventHandler*)receiver;
            owner.Text = "changed";
            owner.Controls.Add(new Label());

            Assert.Equal(new[] { "onTextChanged", "onControlAdded" }, received);
            Assert.False(support.EventBeingHandled);
        }
        finally
        {
            Marshal.FreeHGlobal(receiver);
            Marshal.FreeHGlobal(table);
            GC.KeepAlive(callback);
        }
    }

    [Fact]
    public void NativeVariantsBecomeParametersAndTypes()
    {
        int size = Marshal.SizeOf(typeof(NativeValue));
        IntPtr first = Marshal.AllocHGlobal(size);
        IntPtr second = Marshal.AllocHGlobal(size);
        try
        {
            Marshal.GetNativeVariantForObject(42, first);
            Marshal.GetNativeVariantForObject("text", second);
            var values = stackalloc NativeValue*[2];
            values[0] = (NativeValue*)first;
            values[1] = (NativeValue*)second;

            var list = new ParametersList();
            Assert.True(list.Create(2, values, true));
            Assert.Equal(new object[] { 42, "text" }, list.Parameters);
            Assert.Equal(new[] { typeof(int), typeof(string) }, list.Types);

            values[1] = null;
            Assert.False(list.Create(2, values, true));
            Assert.Null(list.Parameters);
            Assert.Null(list.Types);
        }
        finally
        {
            Marshal.FreeHGlobal(first);
            Marshal.FreeHGlobal(second);
        }
    }

    private static void TakesString(string value) { }
    private static void TakesMode(PublishMode value) { }
    private static void TakesInt(int value) { }

    [Fact]
    public void TypeBinderChoosesTheFirstCastableCandidate()
    {
        const BindingFlags Flags = BindingFlags.NonPublic | BindingFlags.Static;
        MethodBase[] candidates =
        {
            typeof(NativeBridgeTests).GetMethod(nameof(TakesString), Flags),
            typeof(NativeBridgeTests).GetMethod(nameof(TakesMode), Flags),
            typeof(NativeBridgeTests).GetMethod(nameof(TakesInt), Flags),
        };
        object[] args = { 1 };
        object state;

        MethodBase chosen = new TypeBinder(new[] { typeof(int) }).BindToMethod(
            BindingFlags.Default, candidates, ref args, null, null, null, out state);

        Assert.Same(candidates[1], chosen);
    }
}
