/*
 * Lets interpreted code call NumScrollTool.Fresh. The four slots hold, from deepest to top, the
 * instance, num, prefix and suffix, so they are read in reverse: suffix at esp-1 first and the
 * instance at esp-4 last. Every slot is freed, and because Fresh returns nothing the wrapper
 * returns ret, four slots down, with nothing pushed.
 */
using System.Collections.Generic;

namespace ILRuntime.Runtime.Generated
{
    unsafe partial class NumScrollTool_Binding
    {
        static ILRuntime.Runtime.Stack.StackObject* Fresh_0(ILRuntime.Runtime.Intepreter.ILIntepreter __intp, ILRuntime.Runtime.Stack.StackObject* __esp, IList<object> __mStack, ILRuntime.CLR.Method.CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain domain = __intp.AppDomain;
            ILRuntime.Runtime.Stack.StackObject* ptr_of_this_method;
            ILRuntime.Runtime.Stack.StackObject* ret = ILRuntime.Runtime.Intepreter.ILIntepreter.Minus(__esp, 4);

            ptr_of_this_method = ILRuntime.Runtime.Intepreter.ILIntepreter.Minus(__esp, 1);
            System.String suffix = (System.String)ILRuntime.CLR.Utils.Extensions.CheckCLRTypes(typeof(System.String), ILRuntime.Runtime.Stack.StackObject.ToObject(ptr_of_this_method, domain, __mStack));
            __intp.Free(ptr_of_this_method);

            ptr_of_this_method = ILRuntime.Runtime.Intepreter.ILIntepreter.Minus(__esp, 2);
            System.String prefix = (System.String)ILRuntime.CLR.Utils.Extensions.CheckCLRTypes(typeof(System.String), ILRuntime.Runtime.Stack.StackObject.ToObject(ptr_of_this_method, domain, __mStack));
            __intp.Free(ptr_of_this_method);

            ptr_of_this_method = ILRuntime.Runtime.Intepreter.ILIntepreter.Minus(__esp, 3);
            System.Single num = (System.Single)ILRuntime.CLR.Utils.Extensions.CheckCLRTypes(typeof(System.Single), ILRuntime.Runtime.Stack.StackObject.ToObject(ptr_of_this_method, domain, __mStack));
            __intp.Free(ptr_of_this_method);

            ptr_of_this_method = ILRuntime.Runtime.Intepreter.ILIntepreter.Minus(__esp, 4);
            NumScrollTool instance = (NumScrollTool)ILRuntime.CLR.Utils.Extensions.CheckCLRTypes(typeof(NumScrollTool), ILRuntime.Runtime.Stack.StackObject.ToObject(ptr_of_this_method, domain, __mStack));
            __intp.Free(ptr_of_this_method);

            // Fresh sets the text to prefix, then the number, then suffix: 3.5 with "x" and "!"
            // gives "x3.5!".
            instance.Fresh(num, prefix, suffix);

            return ret;
        }
    }
}
