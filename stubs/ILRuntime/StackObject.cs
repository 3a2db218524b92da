// Stands in for ILRuntime's StackObject (ILRuntime.Runtime.Stack): one slot of the interpreter's
// evaluation stack. A Long or Double keeps its low 32 bits in Value and its high 32 bits in ValueLow;
// a Float keeps its bits in Value; an Object keeps its index in the managed stack in Value.
using System;
using System.Collections.Generic;

namespace ILRuntime.Runtime.Stack
{
    public enum ObjectTypes
    {
        Null,
        Integer,
        Long,
        Float,
        Double,
        Object,
    }

    public struct StackObject
    {
        public ObjectTypes ObjectType;
        public int Value;
        public int ValueLow;

        public static unsafe object ToObject(StackObject* esp, ILRuntime.Runtime.Enviorment.AppDomain domain, IList<object> mStack)
        {
            long wide = (uint)esp->Value | ((long)esp->ValueLow << 32);
            switch (esp->ObjectType)
            {
                case ObjectTypes.Integer:
                    return esp->Value;
                case ObjectTypes.Long:
                    return wide;
                case ObjectTypes.Float:
                    return BitConverter.Int32BitsToSingle(esp->Value);
                case ObjectTypes.Double:
                    return BitConverter.Int64BitsToDouble(wide);
                case ObjectTypes.Object:
                    return mStack[esp->Value];
                default:
                    return null;
            }
        }
    }
}
