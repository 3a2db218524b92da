/*
 * Exposes Elong's two implicit conversions and its equality to interpreted code. Each wrapper
 * reads its arguments from the top of the interpreter stack down, frees every slot it reads, and
 * pushes the result at ret, the lowest argument slot; conversions keep the stack depth, and
 * equality replaces two operands with one bool.
 */
using System.Collections.Generic;

using ILRuntime.CLR.Method;
using ILRuntime.CLR.Utils;
using ILRuntime.Runtime.Intepreter;
using ILRuntime.Runtime.Stack;

namespace ILRuntime.Runtime.Generated
{
    internal unsafe partial class Elong_Binding
    {
        private static StackObject* op_Implicit_0(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain domain = __intp.AppDomain;
            StackObject* ptr;
            StackObject* ret = ILIntepreter.Minus(__esp, 1);

            ptr = ILIntepreter.Minus(__esp, 1);
            Elong value = (Elong)typeof(Elong).CheckCLRTypes(StackObject.ToObject(ptr, domain, __mStack));
            __intp.Free(ptr);

            long result = value;
            return ILIntepreter.PushObject(ret, __mStack, result, false);
        }

        private static StackObject* op_Implicit_1(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain domain = __intp.AppDomain;
            StackObject* ptr;
            StackObject* ret = ILIntepreter.Minus(__esp, 1);

            ptr = ILIntepreter.Minus(__esp, 1);
            // The value is read through CheckCLRTypes and unboxed, and the conversion below draws
            // a fresh key on each call.
            long value = (long)typeof(long).CheckCLRTypes(StackObject.ToObject(ptr, domain, __mStack));
            __intp.Free(ptr);

            Elong result = value;
            return ILIntepreter.PushObject(ret, __mStack, result, false);
        }

        private static StackObject* op_Equality_2(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain domain = __intp.AppDomain;
            StackObject* ptr;
            StackObject* ret = ILIntepreter.Minus(__esp, 2);

            // b is the right operand and sits on top, so it is read before a at esp-2.
            ptr = ILIntepreter.Minus(__esp, 1);
            Elong b = (Elong)typeof(Elong).CheckCLRTypes(StackObject.ToObject(ptr, domain, __mStack));
            __intp.Free(ptr);

            ptr = ILIntepreter.Minus(__esp, 2);
            Elong a = (Elong)typeof(Elong).CheckCLRTypes(StackObject.ToObject(ptr, domain, __mStack));
            __intp.Free(ptr);

            // Elong's == gives true for two nulls, false when just one is null, and otherwise
            // compares the unmasked values.
            bool result = a == b;
            return ILIntepreter.PushObject(ret, __mStack, result, false);
        }
    }
}
