using System;
using System.Reflection;

// Calls a private callback by name, as the engine's native side does.
static class Engine
{
    public static void Raise(Type type, string method, params object[] args)
    {
        var m = type.GetMethod(method, BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public);
        try { m.Invoke(null, args); }
        catch (TargetInvocationException e) { throw e.InnerException; }
    }

    // The native handle that a library object keeps in an internal field.
    public static IntPtr Handle(object o, string field)
    {
        return (IntPtr)o.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);
    }
}
