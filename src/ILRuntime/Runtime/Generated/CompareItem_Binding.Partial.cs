/*
 * Lets interpreted code read CompareItem.NeedUpdate: the instance comes from the top slot of the
 * interpreter stack, that slot is freed, and the bool result is pushed at ret, the same slot, so
 * the call keeps the stack depth and leaves the result where the instance was.
 */
using System.Collections.Generic;

namespace ILRuntime.Runtime.Generated
{
    unsafe partial class CompareItem_Binding
    {
        static ILRuntime.Runtime.Stack.StackObject* get_NeedUpdate_0(ILRuntime.Runtime.Intepreter.ILIntepreter __intp, ILRuntime.Runtime.Stack.StackObject* __esp, IList<object> __mStack, ILRuntime.CLR.Method.CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain domain = __intp.AppDomain;
            ILRuntime.Runtime.Stack.StackObject* ptr_of_this_method;
            ILRuntime.Runtime.Stack.StackObject* ret = ILRuntime.Runtime.Intepreter.ILIntepreter.Minus(__esp, 1);

            ptr_of_this_method = ILRuntime.Runtime.Intepreter.ILIntepreter.Minus(__esp, 1);
            CompareItem instance = (CompareItem)ILRuntime.CLR.Utils.Extensions.CheckCLRTypes(typeof(CompareItem), ILRuntime.Runtime.Stack.StackObject.ToObject(ptr_of_this_method, domain, __mStack));
            __intp.Free(ptr_of_this_method);

            var result = instance.NeedUpdate;
            return ILRuntime.Runtime.Intepreter.ILIntepreter.PushObject(ret, __mStack, result);
        }
    }
}
