/*
 * Lets interpreted code read and assign OnGUIMethodTrigger's OnGUIDel field. Register installs a
 * getter and setter that cast the target to OnGUIMethodTrigger and, on assignment, cast the value
 * to Action.
 */
using System;
using System.Reflection;

namespace ILRuntime.Runtime.Generated
{
    unsafe class OnGUIMethodTrigger_Binding
    {
        public static void Register(ILRuntime.Runtime.Enviorment.AppDomain app)
        {
            var flag = BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly;
            FieldInfo field;
            Type[] args;
            Type type = typeof(OnGUIMethodTrigger);

            field = type.GetField("OnGUIDel", flag);
            app.RegisterCLRFieldGetter(field, get_OnGUIDel_0);
            app.RegisterCLRFieldSetter(field, set_OnGUIDel_0);
        }

        static object get_OnGUIDel_0(ref object o)
        {
            return ((OnGUIMethodTrigger)o).OnGUIDel;
        }
        /// <summary>
        /// A value that is not an Action throws InvalidCastException; null is accepted and clears
        /// the field.
        /// </summary>
        static void set_OnGUIDel_0(ref object o, object v)
        {
            ((OnGUIMethodTrigger)o).OnGUIDel = (Action)v;
        }
    }
}
