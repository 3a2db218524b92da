/*
 * Lets interpreted code call TextButton.SetEnabled. The instance lies deepest, the bool below the
 * ColorText value on top, so they are read from the top down and freed one by one; since
 * SetEnabled returns nothing, __ret, three slots down, is returned with nothing pushed.
 */
using System.Collections.Generic;
using ILRuntime.CLR.Method;
using ILRuntime.Runtime.Intepreter;
using ILRuntime.Runtime.Stack;
using ILRuntime.CLR.Utils;

namespace ILRuntime.Runtime.Generated
{
    unsafe partial class TextButton_Binding
    {
        static StackObject* SetEnabled_0(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            StackObject* __ret = ILIntepreter.Minus(__esp, 3);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            // CheckCLRTypes brings the stack value to the TextButton.ColorText type before the
            // cast.
            TextButton.ColorText _textColor = (TextButton.ColorText)typeof(TextButton.ColorText).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 2);
            System.Boolean _enabled = (System.Boolean)typeof(System.Boolean).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 3);
            TextButton instance_of_this_method = (TextButton)typeof(TextButton).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            instance_of_this_method.SetEnabled(_enabled, _textColor);

            return __ret;
        }
    }
}
