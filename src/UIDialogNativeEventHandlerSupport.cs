using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;

namespace PPT2VideoUI
{
    /// <summary>
    /// This class implements IUIDialogNativeEventHandlerSupport interface for dialogs.
    /// It's a private class, and its only purpose is to reduce an amount of coding in the dialog itself.
    /// </summary>
    internal partial class UIDialogNativeEventHandlerSupport : IUIDialogNativeEventHandlerSupport
    {
        #region Data members
        /// <summary>
        /// Raw pointer to a native receiver. This class only stores it and never frees it, so
        /// whoever sets it keeps ownership.
        /// </summary>
        private unsafe IUIDialogNativeEventHandler* m_nativeEventHandler;
        private Control m_owner;

        /// <summary>
        /// One redirector per subscribed event name. Each one forwards to OnAnyEvent together with
        /// the name it was created for.
        /// </summary>
        private List<EventRedirector> m_eventRedirectors;
        /// <summary>
        /// Nesting depth of events being handled right now. Any nonzero value means an event is in
        /// progress.
        /// </summary>
        private Int32 m_currentlyHandledEventsCount;
        #endregion Data members

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="owner">Dialog that owns this object</param>
        public unsafe UIDialogNativeEventHandlerSupport(Control owner)
        {
            // Remember dialog.
            m_owner = owner;

            // Initialize elements.
            m_eventRedirectors = new List<EventRedirector>();
            m_currentlyHandledEventsCount = 0;
            // Start with no native receiver. Callers must set NativeEventHandler before events can
            // reach native code.
            NativeEventHandler = null;
        }

        #region IUIDialogNativeEventHandlerSupport interface implementation
        /// <summary>
        /// Handle to native object that receives events.
        /// </summary>
        public virtual unsafe IUIDialogNativeEventHandler* NativeEventHandler
        {
            get
            {
                return m_nativeEventHandler;
            }

            set
            {
                m_nativeEventHandler = value;
            }
        }

        /// <summary>
        /// Checks if this element is currently handling event.
        /// </summary>
        public Boolean EventBeingHandled
        {
            get
            {
                // A count rather than a flag, so nested events keep this true until the outermost
                // one finishes.
                return m_currentlyHandledEventsCount != 0;
            }
        }

        /// <summary>
        /// Subscribes on the owner's event with given name.
        /// </summary>
        /// <param name="eventName">Zero-terminated name of the event, must begin from "on"</param>
        /// <returns>True if event has been successfully subscribed on, False otherwise.</returns>
        public unsafe bool SubscribeEvent(char* eventName)
        {
            String name = new String(eventName);
            if (!name.StartsWith("on", StringComparison.Ordinal))
            {
                return false;
            }

            EventInfo eventInfo = m_owner.GetType().GetEvent(name.Substring(2), BindingFlags.Public | BindingFlags.Instance);
            if (eventInfo == null)
            {
                return false;
            }

            EventRedirector redirector = new EventRedirector(this, name);
            MethodInfo onEvent = typeof(EventRedirector).GetMethod("OnEvent", BindingFlags.NonPublic | BindingFlags.Instance);
            Delegate handler = Delegate.CreateDelegate(eventInfo.EventHandlerType, redirector, onEvent, false);
            if (handler == null)
            {
                return false;
            }

            eventInfo.AddEventHandler(m_owner, handler);
            m_eventRedirectors.Add(redirector);
            return true;
        }
        #endregion IUIDialogNativeEventHandlerSupport interface implementation

        /// <summary>
        /// Passes an event to the native receiver, slot 0 of its virtual-method table.
        /// </summary>
        private unsafe void OnAnyEvent(Object sender, String eventName, EventArgs args)
        {
            if (m_nativeEventHandler == null)
            {
                return;
            }

            m_currentlyHandledEventsCount++;
            try
            {
                IntPtr* virtualTable = *(IntPtr**)m_nativeEventHandler;
                var onEvent = (delegate* unmanaged[Thiscall]<IUIDialogNativeEventHandler*, char*, void>)virtualTable[0];
                fixed (char* name = eventName)
                {
                    onEvent(m_nativeEventHandler, name);
                }
            }
            finally
            {
                m_currentlyHandledEventsCount--;
            }
        }

        private class EventRedirector
        {
            /// <summary>
            /// The redirector carries its event name because the standard EventHandler signature
            /// has no slot for it.
            /// </summary>
            private UIDialogNativeEventHandlerSupport m_owner;
            private String m_eventName;

            public EventRedirector(UIDialogNativeEventHandlerSupport owner, String eventName)
            {
                m_owner = owner;
                m_eventName = eventName;
            }

            private void OnEvent(Object sender, EventArgs args)
            {
                m_owner.OnAnyEvent(sender, m_eventName, args);
            }
        }
    }
}
