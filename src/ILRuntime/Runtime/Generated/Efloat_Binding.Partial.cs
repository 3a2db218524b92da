/*
 * Carries both implicit conversions of Efloat for interpreted code: op_Implicit_0 unmasks an
 * Efloat into a float and op_Implicit_1 wraps a float into a new Efloat. Each reads its single
 * operand from the top slot through CheckCLRTypes, frees it, and pushes the converted value into
 * that same slot, so the stack depth is unchanged.
 */
using System.Collections.Generic;

using ILRuntime.CLR.Method;
using ILRuntime.CLR.Utils;
using ILRuntime.Runtime.Intepreter;
using ILRuntime.Runtime.Stack;

namespace ILRuntime.Runtime.Generated
{
    internal unsafe partial class Efloat_Binding
    {
        private static StackObject* op_Implicit_0(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain domain = __intp.AppDomain;
            StackObject* ptr;
            StackObject* ret = ILIntepreter.Minus(__esp, 1);

            ptr = ILIntepreter.Minus(__esp, 1);
            Efloat value = (Efloat)typeof(Efloat).CheckCLRTypes(StackObject.ToObject(ptr, domain, __mStack));
            __intp.Free(ptr);

            float result = value;
            return ILIntepreter.PushObject(ret, __mStack, result, false);
        }

        private static StackObject* op_Implicit_1(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain domain = __intp.AppDomain;
            StackObject* ptr;
            StackObject* ret = ILIntepreter.Minus(__esp, 1);

            ptr = ILIntepreter.Minus(__esp, 1);
            float value = (float)typeof(float).CheckCLRTypes(StackObject.ToObject(ptr, domain, __mStack));
            __intp.Free(ptr);

            // This conversion builds a new Efloat with its own random key on every call, so
            // converting the same float twice gives two different objects.
            Efloat result = value;
            return ILIntepreter.PushObject(ret, __mStack, result, false);
        }
    }
}
