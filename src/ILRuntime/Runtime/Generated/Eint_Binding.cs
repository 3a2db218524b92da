/*
 * Connects interpreted code to Eint by redirecting its implicit conversions to and from int,
 * equality and inequality, CompareTo(object), increment and parameterless construction to static
 * handlers. It also registers a factory for typed Eint arrays. op_Increment_4 computes its result
 * through the int conversions, and Ctor_0 default-constructs an Eint.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

using ILRuntime.CLR.Method;
using ILRuntime.CLR.Utils;
using ILRuntime.Runtime.Intepreter;
using ILRuntime.Runtime.Stack;

namespace ILRuntime.Runtime.Generated
{
    internal unsafe partial class Eint_Binding
    {
        public static void Register(ILRuntime.Runtime.Enviorment.AppDomain app)
        {
            BindingFlags flag = BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly;
            MethodBase method;
            Type type = typeof(Eint);
            MethodInfo[] methods = type.GetMethods(flag).Where(t => !t.IsGenericMethod).ToArray();

            Type[] args = new Type[] { typeof(Eint) };
            // The two op_Implicit overloads differ only by return type, so the filter checks that
            // as well as the parameters. Single throws if the match is missing or ambiguous.
            method = methods.Where(t => t.Name.Equals("op_Implicit") && t.ReturnType == typeof(int) && t.CheckMethodParams(args)).Single();
            app.RegisterCLRMethodRedirection(method, op_Implicit_0);

            args = new Type[] { typeof(int) };
            method = methods.Where(t => t.Name.Equals("op_Implicit") && t.ReturnType == typeof(Eint) && t.CheckMethodParams(args)).Single();
            app.RegisterCLRMethodRedirection(method, op_Implicit_1);

            args = new Type[] { typeof(Eint), typeof(Eint) };
            method = type.GetMethod("op_Equality", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, op_Equality_2);

            args = new Type[] { typeof(object) };
            method = type.GetMethod("CompareTo", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, CompareTo_3);

            args = new Type[] { typeof(Eint) };
            method = type.GetMethod("op_Increment", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, op_Increment_4);

            args = new Type[] { typeof(Eint), typeof(Eint) };
            method = type.GetMethod("op_Inequality", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, op_Inequality_5);

            // Arrays of Eint created from interpreted code are built through this factory, e.g. a
            // size of 3 gives new Eint[3].
            app.RegisterCLRCreateArrayInstance(type, size => new Eint[size]);

            args = new Type[0];
            method = type.GetConstructor(flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, Ctor_0);
        }

        private static StackObject* op_Increment_4(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain domain = __intp.AppDomain;
            StackObject* ptr;
            // The operator has one argument, so ret and ptr are the same slot and the result
            // overwrites the operand.
            StackObject* ret = ILIntepreter.Minus(__esp, 1);

            ptr = ILIntepreter.Minus(__esp, 1);
            Eint value = (Eint)typeof(Eint).CheckCLRTypes(StackObject.ToObject(ptr, domain, __mStack));
            __intp.Free(ptr);

            // The value goes through the implicit conversion to int, gets 1 added and is converted
            // back, e.g. 5 becomes 6. int.MaxValue wraps to int.MinValue unless the build uses
            // checked arithmetic.
            Eint result = (int)value + 1;
            return ILIntepreter.PushObject(ret, __mStack, result, false);
        }

        private static StackObject* Ctor_0(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain domain = __intp.AppDomain;
            // A constructor call has no arguments on the stack, so the result is pushed at __esp
            // itself.
            StackObject* ret = ILIntepreter.Minus(__esp, 0);

            Eint result = new Eint();
            return ILIntepreter.PushObject(ret, __mStack, result, false);
        }
    }
}
