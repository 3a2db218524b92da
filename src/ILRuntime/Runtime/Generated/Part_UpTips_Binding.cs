/*
 * Redirects interpreted calls to the instance method Part_UpTips.Init(string, Color) to Init_0.
 * Init_0 pops the color, the text and the target instance from the interpreter stack and calls
 * Init on the native object. It returns without pushing anything, since Init has no return value.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace ILRuntime.Runtime.Generated
{
    unsafe class Part_UpTips_Binding
    {
        public static void Register(ILRuntime.Runtime.Enviorment.AppDomain app)
        {
            var flag = BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly;
            MethodBase method;
            Type[] args;
            Type type = typeof(Part_UpTips);

            args = new Type[] { typeof(System.String), typeof(UnityEngine.Color) };
            method = type.GetMethod("Init", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, Init_0);
        }

        static ILRuntime.Runtime.Stack.StackObject* Init_0(ILRuntime.Runtime.Intepreter.ILIntepreter __intp, ILRuntime.Runtime.Stack.StackObject* __esp, IList<object> __mStack, ILRuntime.CLR.Method.CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain domain = __intp.AppDomain;
            ILRuntime.Runtime.Stack.StackObject* ptr_of_this_method;
            // An instance call takes three slots, the target plus two arguments, and the stack is
            // cut back to esp-3, where the target sat.
            ILRuntime.Runtime.Stack.StackObject* ret = ILRuntime.Runtime.Intepreter.ILIntepreter.Minus(__esp, 3);

            ptr_of_this_method = ILRuntime.Runtime.Intepreter.ILIntepreter.Minus(__esp, 1);
            // Color is a struct, so it comes off the stack as a boxed object and the cast unboxes
            // it.
            UnityEngine.Color color = (UnityEngine.Color)ILRuntime.CLR.Utils.Extensions.CheckCLRTypes(typeof(UnityEngine.Color), ILRuntime.Runtime.Stack.StackObject.ToObject(ptr_of_this_method, domain, __mStack));
            __intp.Free(ptr_of_this_method);

            ptr_of_this_method = ILRuntime.Runtime.Intepreter.ILIntepreter.Minus(__esp, 2);
            System.String content = (System.String)ILRuntime.CLR.Utils.Extensions.CheckCLRTypes(typeof(System.String), ILRuntime.Runtime.Stack.StackObject.ToObject(ptr_of_this_method, domain, __mStack));
            __intp.Free(ptr_of_this_method);

            ptr_of_this_method = ILRuntime.Runtime.Intepreter.ILIntepreter.Minus(__esp, 3);
            Part_UpTips instance = (Part_UpTips)ILRuntime.CLR.Utils.Extensions.CheckCLRTypes(typeof(Part_UpTips), ILRuntime.Runtime.Stack.StackObject.ToObject(ptr_of_this_method, domain, __mStack));
            __intp.Free(ptr_of_this_method);

            // A null instance throws NullReferenceException here, after all three slots have
            // already been freed.
            instance.Init(content, color);

            // Nothing is pushed because Init is void, so returning ret leaves the stack three
            // slots lower than on entry.
            return ret;
        }
    }
}
