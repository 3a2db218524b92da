/*
 * Registers ILRuntime bindings so interpreted code can reach the CLR type CompareItem through
 * direct delegates instead of reflection. Register looks up the NeedUpdate property getter and
 * four fields, then hands each to the AppDomain with the matching static accessor below.
 */
using System;
using System.Reflection;

namespace ILRuntime.Runtime.Generated
{
    unsafe partial class CompareItem_Binding
    {
        public static void Register(ILRuntime.Runtime.Enviorment.AppDomain app)
        {
            // Combining Public, NonPublic, Instance, Static and DeclaredOnly finds members
            // declared on CompareItem itself at any visibility, but skips inherited ones.
            BindingFlags flag = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly;
            MethodBase method;
            FieldInfo field;
            Type[] args;
            Type type = typeof(CompareItem);

            // The empty argument array selects the parameterless get_NeedUpdate, which is the
            // property's getter.
            args = new Type[]{};
            method = type.GetMethod("get_NeedUpdate", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, get_NeedUpdate_0);

            // Each field gets a getter and setter pair that share a numeric suffix, following
            // registration order.
            field = type.GetField("ItemName", flag);
            app.RegisterCLRFieldGetter(field, get_ItemName_0);
            app.RegisterCLRFieldSetter(field, set_ItemName_0);
            field = type.GetField("OldValue", flag);
            app.RegisterCLRFieldGetter(field, get_OldValue_1);
            app.RegisterCLRFieldSetter(field, set_OldValue_1);
            field = type.GetField("IsUpdateOver", flag);
            app.RegisterCLRFieldGetter(field, get_IsUpdateOver_2);
            app.RegisterCLRFieldSetter(field, set_IsUpdateOver_2);
            field = type.GetField("FileSize", flag);
            app.RegisterCLRFieldGetter(field, get_FileSize_3);
            app.RegisterCLRFieldSetter(field, set_FileSize_3);


        }


        static object get_ItemName_0(ref object o)
        {
            // The cast throws InvalidCastException if o is not a CompareItem.
            return ((CompareItem)o).ItemName;
        }

        static void set_ItemName_0(ref object o, object v)
        {
            ((CompareItem)o).ItemName = (System.String)v;
        }

        static object get_OldValue_1(ref object o)
        {
            return ((CompareItem)o).OldValue;
        }

        static void set_OldValue_1(ref object o, object v)
        {
            ((CompareItem)o).OldValue = (System.String)v;
        }

        static object get_IsUpdateOver_2(ref object o)
        {
            return ((CompareItem)o).IsUpdateOver;
        }

        /// <summary>
        /// This unboxing needs v to be a boxed bool; a null throws.
        /// </summary>
        static void set_IsUpdateOver_2(ref object o, object v)
        {
            ((CompareItem)o).IsUpdateOver = (System.Boolean)v;
        }

        static object get_FileSize_3(ref object o)
        {
            return ((CompareItem)o).FileSize;
        }

        /// <summary>
        /// Unboxing needs an exact boxed int, so a boxed long or short throws instead of
        /// converting.
        /// </summary>
        static void set_FileSize_3(ref object o, object v)
        {
            ((CompareItem)o).FileSize = (System.Int32)v;
        }

    }
}
