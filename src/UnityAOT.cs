using System;
using System.Collections.Generic;

namespace UnityAOT
{
    /// <summary>
    /// A managed object that wraps one native handle.
    /// </summary>
    public interface IWrappedObject
    {
        void SetNativePtr(IntPtr self);

        IntPtr GetNativePtr();
    }

    /// <summary>
    /// Callbacks that native code calls: the result code, then the value where there is one, then
    /// the userData that was handed in with the call.
    /// </summary>
    public delegate void ObjectResultCallback(uint result, IntPtr lresult, IntPtr userData);

    public delegate void GenericActionCallback(uint result, IntPtr userData);

    public delegate void GenericBoolCallback(uint result, bool value, IntPtr userData);

    /// <summary>
    /// Marks a static method that native code calls back, so that AOT compilation keeps it.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public class MonoPInvokeCallbackAttribute : Attribute
    {
        public MonoPInvokeCallbackAttribute(Type type)
        {
        }
    }

    /// <summary>
    /// An operation that native code completes later. Its handle is a number in a table of the
    /// live ops of its kind, so a handle that has been freed never resolves again.
    /// </summary>
    public class AsyncOp<T> where T : AsyncOp<T>
    {
        // The result code of an op that native code never started (E_FAIL).
        protected const uint NotStarted = 0x80004005;

        private static readonly Dictionary<IntPtr, T> s_Ops = new Dictionary<IntPtr, T>();
        private static long s_LastHandle;

        private IntPtr m_Handle;

        public bool IsComplete { get; private set; }

        /// <summary>
        /// A result code succeeds when, read as a signed number, it is zero or above.
        /// </summary>
        public bool Success { get; private set; }

        public uint ResultCode { get; private set; }

        protected AsyncOp()
        {
            lock (s_Ops)
            {
                m_Handle = new IntPtr(++s_LastHandle);
                s_Ops.Add(m_Handle, (T)this);
            }
        }

        public IntPtr GetHandle()
        {
            return m_Handle;
        }

        /// <summary>
        /// Gives null, and never throws, for a handle that no longer resolves.
        /// </summary>
        public static T GetMyObject(IntPtr handle)
        {
            T op;
            lock (s_Ops)
            {
                s_Ops.TryGetValue(handle, out op);
            }
            return op;
        }

        public void FreeHandle()
        {
            lock (s_Ops)
            {
                s_Ops.Remove(m_Handle);
            }
        }

        protected void End(uint result)
        {
            ResultCode = result;
            Success = (int)result >= 0;
            IsComplete = true;
        }
    }

    /// <summary>
    /// An op whose native completion hands back a new native object, wrapped here in a T.
    /// </summary>
    public class GetObjectAsyncOp<T> : AsyncOp<GetObjectAsyncOp<T>> where T : IWrappedObject, new()
    {
        public delegate void GetObjectAsyncCallback(T obj, GetObjectAsyncOp<T> op);

        private GetObjectAsyncCallback m_Callback;

        /// <summary>
        /// The object of a successful completion; null until then, and after a failure.
        /// </summary>
        public T Result { get; private set; }

        public GetObjectAsyncOp(GetObjectAsyncCallback callback)
        {
            m_Callback = callback;
        }

        public void Complete(uint result, IntPtr lresult)
        {
            End(result);
            if (Success && lresult != IntPtr.Zero)
            {
                T obj = new T();
                obj.SetNativePtr(lresult);
                Result = obj;
            }
            if (m_Callback != null)
            {
                m_Callback(Result, this);
            }
        }

        /// <summary>
        /// Takes what the native call returned: false means it started nothing, so the op ends
        /// here unsuccessfully.
        /// </summary>
        public GetObjectAsyncOp<T> Validate(bool ok)
        {
            if (!ok)
            {
                FreeHandle();
                Complete(NotStarted, IntPtr.Zero);
            }
            return this;
        }
    }

    /// <summary>
    /// An op whose native completion hands back only a result code.
    /// </summary>
    public class ActionAsyncOp : AsyncOp<ActionAsyncOp>
    {
        public delegate void ActionAsyncCallback(ActionAsyncOp op);

        /// <summary>
        /// Held in a static field so the delegate given to native code is not collected.
        /// </summary>
        public static readonly GenericActionCallback GenericActionThunk = new GenericActionCallback(ActionThunk);

        private ActionAsyncCallback m_Callback;
        private Action<string> m_LogException;

        public ActionAsyncOp(ActionAsyncCallback callback, Action<string> logException)
        {
            m_Callback = callback;
            m_LogException = logException;
        }

        [MonoPInvokeCallback(typeof(GenericActionCallback))]
        private static void ActionThunk(uint result, IntPtr userData)
        {
            ActionAsyncOp op = GetMyObject(userData);
            if (op != null)
            {
                op.Complete(result);
                op.FreeHandle();
            }
        }

        private void Complete(uint result)
        {
            End(result);
            // An exception thrown by the callback is logged and never returns into native code.
            try
            {
                if (m_Callback != null)
                {
                    m_Callback(this);
                }
            }
            catch (Exception e)
            {
                m_LogException(UnityPlugin.Utils.FormatException(e));
            }
        }

        public ActionAsyncOp Validate(bool ok)
        {
            if (!ok)
            {
                FreeHandle();
                Complete(NotStarted);
            }
            return this;
        }
    }
}
