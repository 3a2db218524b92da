/*
 * Exposes Eint's conversions, equality, inequality and CompareTo to interpreted code. Each wrapper
 * keeps one stack rule: __esp points just past the last argument, so Minus(__esp, 1) is the last
 * argument and deeper slots hold earlier ones or the instance; each slot is read through
 * CheckCLRTypes, freed, and the result is pushed at ret, the lowest argument slot. A conversion
 * therefore keeps the depth, while a two-operand call shrinks it by one: a == b with a at esp-2
 * and b at esp-1 leaves one bool at esp-2.
 */
using System.Collections.Generic;

using ILRuntime.CLR.Method;
using ILRuntime.CLR.Utils;
using ILRuntime.Runtime.Intepreter;
using ILRuntime.Runtime.Stack;

namespace ILRuntime.Runtime.Generated
{
    internal unsafe partial class Eint_Binding
    {
        private static StackObject* op_Implicit_0(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain domain = __intp.AppDomain;
            StackObject* ptr;
            StackObject* ret = ILIntepreter.Minus(__esp, 1);

            ptr = ILIntepreter.Minus(__esp, 1);
            Eint value = (Eint)typeof(Eint).CheckCLRTypes(StackObject.ToObject(ptr, domain, __mStack));
            __intp.Free(ptr);

            int result = value;
            return ILIntepreter.PushObject(ret, __mStack, result, false);
        }

        private static StackObject* op_Implicit_1(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain domain = __intp.AppDomain;
            StackObject* ptr;
            StackObject* ret = ILIntepreter.Minus(__esp, 1);

            ptr = ILIntepreter.Minus(__esp, 1);
            int value = (int)typeof(int).CheckCLRTypes(StackObject.ToObject(ptr, domain, __mStack));
            __intp.Free(ptr);

            Eint result = value;
            return ILIntepreter.PushObject(ret, __mStack, result, false);
        }

        private static StackObject* op_Equality_2(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain domain = __intp.AppDomain;
            StackObject* ptr;
            StackObject* ret = ILIntepreter.Minus(__esp, 2);

            // The right operand b is on top and is read first; a lies one slot below it.
            ptr = ILIntepreter.Minus(__esp, 1);
            Eint b = (Eint)typeof(Eint).CheckCLRTypes(StackObject.ToObject(ptr, domain, __mStack));
            __intp.Free(ptr);

            ptr = ILIntepreter.Minus(__esp, 2);
            Eint a = (Eint)typeof(Eint).CheckCLRTypes(StackObject.ToObject(ptr, domain, __mStack));
            __intp.Free(ptr);

            // Eint's == gives true for two nulls, false for one null, and otherwise compares the
            // unmasked values.
            bool result = a == b;
            return ILIntepreter.PushObject(ret, __mStack, result, false);
        }

        private static StackObject* CompareTo_3(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain domain = __intp.AppDomain;
            StackObject* ptr;
            StackObject* ret = ILIntepreter.Minus(__esp, 2);

            ptr = ILIntepreter.Minus(__esp, 1);
            // The argument is taken as a plain object; CompareTo then casts it to Eint, so it must
            // be a non-null Eint.
            object obj = typeof(object).CheckCLRTypes(StackObject.ToObject(ptr, domain, __mStack));
            __intp.Free(ptr);

            // The instance CompareTo runs on sits below its one argument.
            ptr = ILIntepreter.Minus(__esp, 2);
            Eint instance = (Eint)typeof(Eint).CheckCLRTypes(StackObject.ToObject(ptr, domain, __mStack));
            __intp.Free(ptr);

            int result = instance.CompareTo(obj);
            return ILIntepreter.PushObject(ret, __mStack, result, false);
        }

        private static StackObject* op_Inequality_5(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain domain = __intp.AppDomain;
            StackObject* ptr;
            StackObject* ret = ILIntepreter.Minus(__esp, 2);

            ptr = ILIntepreter.Minus(__esp, 1);
            Eint b = (Eint)typeof(Eint).CheckCLRTypes(StackObject.ToObject(ptr, domain, __mStack));
            __intp.Free(ptr);

            ptr = ILIntepreter.Minus(__esp, 2);
            Eint a = (Eint)typeof(Eint).CheckCLRTypes(StackObject.ToObject(ptr, domain, __mStack));
            __intp.Free(ptr);

            // != negates Eint's ==, so it keeps the same null rules.
            bool result = a != b;
            return ILIntepreter.PushObject(ret, __mStack, result, false);
        }
    }
}
