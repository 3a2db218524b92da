/*
 * Exposes MonoBehaviorMethodTrigger to interpreted code. Register redirects script calls on the
 * static Instance getter to get_Instance_0. It also installs getter and setter delegates for the
 * two delegate fields OnApplicationFocusDel and OnApplicationQuitDel, so script code can read and
 * assign them without reflection. Each accessor casts the target object to
 * MonoBehaviorMethodTrigger before touching the field.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace ILRuntime.Runtime.Generated
{
    unsafe class MonoBehaviorMethodTrigger_Binding
    {
        public static void Register(ILRuntime.Runtime.Enviorment.AppDomain app)
        {
            var flag = BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly;
            MethodBase method;
            FieldInfo field;
            Type[] args;
            Type type = typeof(MonoBehaviorMethodTrigger);

            args = new Type[]{};
            // Properties are looked up through their get_ accessor method, so get_Instance with an
            // empty parameter list resolves the Instance getter.
            method = type.GetMethod("get_Instance", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, get_Instance_0);

            field = type.GetField("OnApplicationFocusDel", flag);
            app.RegisterCLRFieldGetter(field, get_OnApplicationFocusDel_0);
            app.RegisterCLRFieldSetter(field, set_OnApplicationFocusDel_0);

            field = type.GetField("OnApplicationQuitDel", flag);
            app.RegisterCLRFieldGetter(field, get_OnApplicationQuitDel_1);
            app.RegisterCLRFieldSetter(field, set_OnApplicationQuitDel_1);
        }

        static ILRuntime.Runtime.Stack.StackObject* get_Instance_0(ILRuntime.Runtime.Intepreter.ILIntepreter __intp, ILRuntime.Runtime.Stack.StackObject* __esp, IList<object> __mStack, ILRuntime.CLR.Method.CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain domain = __intp.AppDomain;
            // The getter takes no arguments, so the result slot is the current top of stack
            // (offset 0).
            ILRuntime.Runtime.Stack.StackObject* ret = ILRuntime.Runtime.Intepreter.ILIntepreter.Minus(__esp, 0);

            var result = MonoBehaviorMethodTrigger.Instance;
            object resultObject = result;
            // If the singleton is a cross-binding adaptor wrapping an interpreted object, the
            // wrapped ILInstance is pushed instead, so script code gets back its own object rather
            // than the adaptor.
            if (resultObject is ILRuntime.Runtime.Enviorment.CrossBindingAdaptorType)
            {
                return ILRuntime.Runtime.Intepreter.ILIntepreter.PushObject(ret, __mStack, ((ILRuntime.Runtime.Enviorment.CrossBindingAdaptorType)resultObject).ILInstance);
            }
            return ILRuntime.Runtime.Intepreter.ILIntepreter.PushObject(ret, __mStack, result);
        }

        static object get_OnApplicationFocusDel_0(ref object o)
        {
            return ((MonoBehaviorMethodTrigger)o).OnApplicationFocusDel;
        }
        /// <summary>
        /// The cast to Action&lt;bool&gt; throws InvalidCastException if the script assigns any
        /// other delegate type; null passes the cast and clears the field.
        /// </summary>
        static void set_OnApplicationFocusDel_0(ref object o, object v)
        {
            ((MonoBehaviorMethodTrigger)o).OnApplicationFocusDel = (Action<System.Boolean>)v;
        }

        static object get_OnApplicationQuitDel_1(ref object o)
        {
            return ((MonoBehaviorMethodTrigger)o).OnApplicationQuitDel;
        }
        static void set_OnApplicationQuitDel_1(ref object o, object v)
        {
            ((MonoBehaviorMethodTrigger)o).OnApplicationQuitDel = (Action)v;
        }
    }
}
