/*
 * Lets interpreted code call the static PlatformUtils.GetAppInfoChannel, so no instance is on the
 * stack: the one int argument is read from the top slot, freed, and the string result is pushed
 * into that same slot.
 */
using System.Collections.Generic;

namespace ILRuntime.Runtime.Generated
{
    unsafe partial class PlatformUtils_Binding
    {
        static ILRuntime.Runtime.Stack.StackObject* GetAppInfoChannel_6(ILRuntime.Runtime.Intepreter.ILIntepreter __intp, ILRuntime.Runtime.Stack.StackObject* __esp, IList<object> __mStack, ILRuntime.CLR.Method.CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain domain = __intp.AppDomain;
            ILRuntime.Runtime.Stack.StackObject* ptr_of_this_method;
            ILRuntime.Runtime.Stack.StackObject* ret = ILRuntime.Runtime.Intepreter.ILIntepreter.Minus(__esp, 1);

            ptr_of_this_method = ILRuntime.Runtime.Intepreter.ILIntepreter.Minus(__esp, 1);
            System.Int32 defaultChannel = (System.Int32)ILRuntime.CLR.Utils.Extensions.CheckCLRTypes(typeof(System.Int32), ILRuntime.Runtime.Stack.StackObject.ToObject(ptr_of_this_method, domain, __mStack));
            __intp.Free(ptr_of_this_method);

            // The result is the installer name when one is reported, otherwise defaultChannel as
            // text, so 7 gives "7".
            var result = PlatformUtils.GetAppInfoChannel(defaultChannel);
            return ILRuntime.Runtime.Intepreter.ILIntepreter.PushObject(ret, __mStack, result);
        }
    }
}
