/*
 * Resolves a type by metadata token and fills its static fields with delegates.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace CommonRegister.Runtime
{
    internal class DelegateProxyBinder
    {
        internal static Module manifestModule;

        [MethodImpl(MethodImplOptions.NoInlining)]
        static DelegateProxyBinder()
        {
            manifestModule = typeof(DelegateProxyBinder).Assembly.ManifestModule;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void BindProxyDelegates(int typemdt)
        {
            // typemdt plus the constant is the metadata token handed to ResolveType.
            Type type = manifestModule.ResolveType(33554432 + typemdt);
            foreach (FieldInfo fieldInfo in type.GetFields())
            {
                // Each public field's token plus a fixed offset names its target method; the
                // delegate is built as the resolved type and set with a null instance, so the
                // fields must be static.
                MethodInfo methodInfo = (MethodInfo)manifestModule.ResolveMethod(fieldInfo.MetadataToken + 100663296);
                fieldInfo.SetValue(null, Delegate.CreateDelegate(type, methodInfo));
            }
        }

        internal delegate void ProxyCallback(object o);
    }
}
