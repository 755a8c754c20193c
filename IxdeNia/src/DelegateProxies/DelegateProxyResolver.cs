/*
 * Resolves a type in this assembly from a metadata token and fills that type's public static
 * fields with delegates.
 */
namespace DelegateProxies
{
    internal partial class DelegateProxyResolver
    {
        internal static System.Reflection.Module ManifestModule;
        internal delegate void ProxyDelegate(object o);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void ResolveDelegates(int typemdt)
        {
            // Adds a fixed offset to the argument to form the metadata token that ResolveType
            // expects. A bad token throws.
            System.Type type = ManifestModule.ResolveType(33554432 + typemdt);
            System.Reflection.FieldInfo[] fields = type.GetFields();
            for (int i = 0; i < fields.Length; i++)
            {
                System.Reflection.FieldInfo fieldInfo = fields[i];
                // Each field's own metadata token, shifted by a fixed offset, selects the method
                // that field will receive.
                System.Reflection.MethodInfo methodInfo = (System.Reflection.MethodInfo)ManifestModule.ResolveMethod(fieldInfo.MetadataToken + 100663296);

                // The resolved type serves as the delegate type, and the null target requires
                // static fields.
                fieldInfo.SetValue(null, System.Delegate.CreateDelegate(type, methodInfo));
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DelegateProxyResolver()
        {
            EXQfeR6JGafXyi0G0vn(this);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static DelegateProxyResolver()
        {
            // Sets the module that ResolveDelegates resolves tokens against, before any static
            // member is first used.
            ManifestModule = typeof(DelegateProxyResolver).Assembly.ManifestModule;
        }
    }
}
