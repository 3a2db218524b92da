// Stands in for ILRuntime's ILIntepreter and ILTypeInstance (ILRuntime.Runtime.Intepreter): the
// stack steps the CLR bindings take while they read arguments and push a result.
using System.Collections.Generic;
using ILRuntime.Runtime.Stack;

namespace ILRuntime.Runtime.Intepreter
{
    public unsafe class ILIntepreter
    {
        /// <summary>Stand-in only: an interpreter with an empty managed stack.</summary>
        public ILIntepreter(ILRuntime.Runtime.Enviorment.AppDomain domain)
        {
            AppDomain = domain;
        }

        public ILRuntime.Runtime.Enviorment.AppDomain AppDomain { get; }

        /// <summary>Stand-in only: the objects the stack's Object slots point at.</summary>
        public IList<object> ManagedStack { get; } = new List<object>();

        public static StackObject* Minus(StackObject* a, int b)
        {
            return a - b;
        }

        // Every value, boxed or not, is kept in the managed list; isBox changes nothing here.
        public static StackObject* PushObject(StackObject* esp, IList<object> mStack, object obj, bool isBox = false)
        {
            if (obj == null)
            {
                esp->ObjectType = ObjectTypes.Null;
                esp->Value = 0;
            }
            else
            {
                mStack.Add(obj);
                esp->ObjectType = ObjectTypes.Object;
                esp->Value = mStack.Count - 1;
            }
            esp->ValueLow = 0;
            return esp + 1;
        }

        public void Free(StackObject* esp)
        {
            if (esp->ObjectType == ObjectTypes.Object && esp->Value < ManagedStack.Count)
            {
                ManagedStack[esp->Value] = null;
            }
            *esp = default;
        }
    }

    public class ILTypeInstance
    {
    }
}
