/*
 * Lets interpreted code call ProgressScrollFilled.Fresh with a progress value and two strings. The
 * slots hold, from deepest to top, the instance, progress, progressText and titleText, so the
 * wrapper reads them from the top down, titleText first and the instance last, freeing each. Fresh
 * returns nothing, so ret, four slots down, is returned with nothing pushed and the stack loses
 * all four.
 */
using System.Collections.Generic;

namespace ILRuntime.Runtime.Generated
{
    unsafe partial class ProgressScrollFilled_Binding
    {
        static ILRuntime.Runtime.Stack.StackObject* Fresh_0(ILRuntime.Runtime.Intepreter.ILIntepreter __intp, ILRuntime.Runtime.Stack.StackObject* __esp, IList<object> __mStack, ILRuntime.CLR.Method.CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain domain = __intp.AppDomain;
            ILRuntime.Runtime.Stack.StackObject* ptr_of_this_method;
            ILRuntime.Runtime.Stack.StackObject* ret = ILRuntime.Runtime.Intepreter.ILIntepreter.Minus(__esp, 4);

            ptr_of_this_method = ILRuntime.Runtime.Intepreter.ILIntepreter.Minus(__esp, 1);
            System.String titleText = (System.String)ILRuntime.CLR.Utils.Extensions.CheckCLRTypes(typeof(System.String), ILRuntime.Runtime.Stack.StackObject.ToObject(ptr_of_this_method, domain, __mStack));
            __intp.Free(ptr_of_this_method);

            ptr_of_this_method = ILRuntime.Runtime.Intepreter.ILIntepreter.Minus(__esp, 2);
            System.String progressText = (System.String)ILRuntime.CLR.Utils.Extensions.CheckCLRTypes(typeof(System.String), ILRuntime.Runtime.Stack.StackObject.ToObject(ptr_of_this_method, domain, __mStack));
            __intp.Free(ptr_of_this_method);

            ptr_of_this_method = ILRuntime.Runtime.Intepreter.ILIntepreter.Minus(__esp, 3);
            System.Single progress = (System.Single)ILRuntime.CLR.Utils.Extensions.CheckCLRTypes(typeof(System.Single), ILRuntime.Runtime.Stack.StackObject.ToObject(ptr_of_this_method, domain, __mStack));
            __intp.Free(ptr_of_this_method);

            ptr_of_this_method = ILRuntime.Runtime.Intepreter.ILIntepreter.Minus(__esp, 4);
            ProgressScrollFilled instance = (ProgressScrollFilled)ILRuntime.CLR.Utils.Extensions.CheckCLRTypes(typeof(ProgressScrollFilled), ILRuntime.Runtime.Stack.StackObject.ToObject(ptr_of_this_method, domain, __mStack));
            __intp.Free(ptr_of_this_method);

            // Arguments are passed in parameter order, the reverse of the order they were read in.
            instance.Fresh(progress, progressText, titleText);

            return ret;
        }
    }
}
