/*
 * Lets interpreted code call NetUtils.WriteUTF, which writes a string's UTF-8 bytes after a
 * two-byte big-endian length. The writer is on top and the string below it, matching the parameter
 * order str then writer; both slots are freed, and since the method returns nothing, ret, two
 * slots down, is returned with nothing pushed.
 */
using System.Collections.Generic;

namespace ILRuntime.Runtime.Generated
{
    unsafe partial class NetUtils_Binding
    {
        static ILRuntime.Runtime.Stack.StackObject* WriteUTF_3(ILRuntime.Runtime.Intepreter.ILIntepreter __intp, ILRuntime.Runtime.Stack.StackObject* __esp, IList<object> __mStack, ILRuntime.CLR.Method.CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain domain = __intp.AppDomain;
            ILRuntime.Runtime.Stack.StackObject* ptr_of_this_method;
            ILRuntime.Runtime.Stack.StackObject* ret = ILRuntime.Runtime.Intepreter.ILIntepreter.Minus(__esp, 2);

            ptr_of_this_method = ILRuntime.Runtime.Intepreter.ILIntepreter.Minus(__esp, 1);
            System.IO.BinaryWriter writer = (System.IO.BinaryWriter)ILRuntime.CLR.Utils.Extensions.CheckCLRTypes(typeof(System.IO.BinaryWriter), ILRuntime.Runtime.Stack.StackObject.ToObject(ptr_of_this_method, domain, __mStack));
            __intp.Free(ptr_of_this_method);

            ptr_of_this_method = ILRuntime.Runtime.Intepreter.ILIntepreter.Minus(__esp, 2);
            System.String str = (System.String)ILRuntime.CLR.Utils.Extensions.CheckCLRTypes(typeof(System.String), ILRuntime.Runtime.Stack.StackObject.ToObject(ptr_of_this_method, domain, __mStack));
            __intp.Free(ptr_of_this_method);

            // writer is a local here, so a new value assigned to the ref parameter inside WriteUTF
            // stays in this local and is not written back to the interpreter's stack.
            NetUtils.WriteUTF(str, ref writer);

            return ret;
        }
    }
}
