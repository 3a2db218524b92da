/*
 * Lets interpreted code call TextScroller.AddTextCheckCanNewText. The instance lies deepest, then
 * the text, then the bool on top; they are read from the top down, each slot is freed, and since
 * the method returns nothing, __ret, three slots down, is returned with nothing pushed.
 */
using System.Collections.Generic;
using ILRuntime.CLR.Method;
using ILRuntime.Runtime.Intepreter;
using ILRuntime.Runtime.Stack;
using ILRuntime.CLR.Utils;

namespace ILRuntime.Runtime.Generated
{
    unsafe partial class TextScroller_Binding
    {
        static StackObject* AddTextCheckCanNewText_0(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            StackObject* __ret = ILIntepreter.Minus(__esp, 3);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            System.Boolean _canNewText = (System.Boolean)typeof(System.Boolean).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 2);
            System.String _text = (System.String)typeof(System.String).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 3);
            TextScroller instance_of_this_method = (TextScroller)typeof(TextScroller).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            // The text and bool are passed in parameter order, the reverse of the order they were
            // read in.
            instance_of_this_method.AddTextCheckCanNewText(_text, _canNewText);

            return __ret;
        }
    }
}
