/*
 * Gives interpreted code direct access to static PlatformUtils members: two properties read
 * through their get_ accessors, and methods that take no argument or a single int. Register maps
 * each member to a handler by its exact signature. The handlers defined below take no arguments;
 * each reads or calls its member and pushes the value at the current top of stack.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace ILRuntime.Runtime.Generated
{
    unsafe partial class PlatformUtils_Binding
    {
        public static void Register(ILRuntime.Runtime.Enviorment.AppDomain app)
        {
            var flag = BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly;
            MethodBase method;
            Type[] args;
            Type type = typeof(PlatformUtils);

            // An empty Type array matches only the parameterless overload. The name
            // get_EnviormentTy is used because a property is looked up as its getter method.
            args = new Type[] { };
            method = type.GetMethod("get_EnviormentTy", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, get_EnviormentTy_0);

            args = new Type[] { };
            method = type.GetMethod("get_PlatformTy", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, get_PlatformTy_1);

            args = new Type[] { };
            method = type.GetMethod("GetProductName", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, GetProductName_2);

            args = new Type[] { };
            method = type.GetMethod("GetBuildGUID", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, GetBuildGUID_3);

            args = new Type[] { };
            method = type.GetMethod("GetInstallerName", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, GetInstallerName_4);

            args = new Type[] { };
            method = type.GetMethod("GetIdentifier", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, GetIdentifier_5);

            // GetAppInfoChannel is the only member registered here that takes a parameter, a
            // single int.
            args = new Type[] { typeof(System.Int32) };
            method = type.GetMethod("GetAppInfoChannel", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, GetAppInfoChannel_6);

        }

        static ILRuntime.Runtime.Stack.StackObject* get_EnviormentTy_0(ILRuntime.Runtime.Intepreter.ILIntepreter __intp, ILRuntime.Runtime.Stack.StackObject* __esp, IList<object> __mStack, ILRuntime.CLR.Method.CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain domain = __intp.AppDomain;
            // With no arguments, Minus(esp, 0) is esp itself, so the result goes into a new slot
            // and the stack grows by one.
            ILRuntime.Runtime.Stack.StackObject* ret = ILRuntime.Runtime.Intepreter.ILIntepreter.Minus(__esp, 0);

            // The property is read again on every call; the binding keeps no cached copy.
            var result = PlatformUtils.EnviormentTy;

            return ILRuntime.Runtime.Intepreter.ILIntepreter.PushObject(ret, __mStack, result);
        }

        static ILRuntime.Runtime.Stack.StackObject* get_PlatformTy_1(ILRuntime.Runtime.Intepreter.ILIntepreter __intp, ILRuntime.Runtime.Stack.StackObject* __esp, IList<object> __mStack, ILRuntime.CLR.Method.CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain domain = __intp.AppDomain;
            ILRuntime.Runtime.Stack.StackObject* ret = ILRuntime.Runtime.Intepreter.ILIntepreter.Minus(__esp, 0);

            var result = PlatformUtils.PlatformTy;

            return ILRuntime.Runtime.Intepreter.ILIntepreter.PushObject(ret, __mStack, result);
        }

        static ILRuntime.Runtime.Stack.StackObject* GetProductName_2(ILRuntime.Runtime.Intepreter.ILIntepreter __intp, ILRuntime.Runtime.Stack.StackObject* __esp, IList<object> __mStack, ILRuntime.CLR.Method.CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain domain = __intp.AppDomain;
            ILRuntime.Runtime.Stack.StackObject* ret = ILRuntime.Runtime.Intepreter.ILIntepreter.Minus(__esp, 0);

            // Unlike the two property handlers, this one and the ones after it call ordinary
            // static methods, and the result is pushed the same way.
            var result = PlatformUtils.GetProductName();
            return ILRuntime.Runtime.Intepreter.ILIntepreter.PushObject(ret, __mStack, result);
        }

        static ILRuntime.Runtime.Stack.StackObject* GetBuildGUID_3(ILRuntime.Runtime.Intepreter.ILIntepreter __intp, ILRuntime.Runtime.Stack.StackObject* __esp, IList<object> __mStack, ILRuntime.CLR.Method.CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain domain = __intp.AppDomain;
            ILRuntime.Runtime.Stack.StackObject* ret = ILRuntime.Runtime.Intepreter.ILIntepreter.Minus(__esp, 0);

            // The return value is pushed as it is; unlike the Instance getter binding, there is no
            // cross-binding adaptor unwrapping here.
            var result = PlatformUtils.GetBuildGUID();
            return ILRuntime.Runtime.Intepreter.ILIntepreter.PushObject(ret, __mStack, result);
        }

        static ILRuntime.Runtime.Stack.StackObject* GetInstallerName_4(ILRuntime.Runtime.Intepreter.ILIntepreter __intp, ILRuntime.Runtime.Stack.StackObject* __esp, IList<object> __mStack, ILRuntime.CLR.Method.CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain domain = __intp.AppDomain;
            ILRuntime.Runtime.Stack.StackObject* ret = ILRuntime.Runtime.Intepreter.ILIntepreter.Minus(__esp, 0);

            var result = PlatformUtils.GetInstallerName();
            return ILRuntime.Runtime.Intepreter.ILIntepreter.PushObject(ret, __mStack, result);
        }

        static ILRuntime.Runtime.Stack.StackObject* GetIdentifier_5(ILRuntime.Runtime.Intepreter.ILIntepreter __intp, ILRuntime.Runtime.Stack.StackObject* __esp, IList<object> __mStack, ILRuntime.CLR.Method.CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain domain = __intp.AppDomain;
            ILRuntime.Runtime.Stack.StackObject* ret = ILRuntime.Runtime.Intepreter.ILIntepreter.Minus(__esp, 0);

            var result = PlatformUtils.GetIdentifier();
            return ILRuntime.Runtime.Intepreter.ILIntepreter.PushObject(ret, __mStack, result);
        }
    }
}
