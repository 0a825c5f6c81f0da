/*
 * Fills the fields of a type in the manifest module with delegates: the type comes from a TypeDef
 * row number, and each of its public fields is set to a delegate of that type bound to a method
 * whose token is derived from the field's own token.
 */
using System;
using System.Reflection;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Security.Permissions;

namespace SelectiveColorAdjust.Internal
{
    internal class DelegateFieldBinder
    {
        internal static Module manifestModule;

        internal static void BindDelegateFields(int typeRow)
        {
            // 0x02000000 is the TypeDef token prefix, so typeRow is a row number in the manifest
            // module.
            Type delegateType = manifestModule.ResolveType(0x2000000 + typeRow);
            foreach (FieldInfo field in delegateType.GetFields())
            {
                // Adding 0x06000000 to a Field token (prefix 0x04) gives prefix 0x0A, the
                // MemberRef table, at the same row number as the field.
                MethodInfo methodInfo = (MethodInfo)manifestModule.ResolveMethod(field.MetadataToken + 0x6000000);
                field.SetValue(null, Delegate.CreateDelegate(delegateType, methodInfo));
            }
        }

        static DelegateFieldBinder()
        {
            manifestModule = typeof(DelegateFieldBinder).Assembly.ManifestModule;
        }

        internal delegate void ObjectAction(object o);
    }
}
