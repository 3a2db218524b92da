/*
 * Exposes the three string fields of PurcharseReceipt (Store, TransactionID and Payload) to
 * interpreted code. Register pairs each field with a getter and a setter. Each accessor casts the
 * target to PurcharseReceipt, and each setter casts the assigned value to string.
 */
using System;
using System.Reflection;

namespace ILRuntime.Runtime.Generated
{
    unsafe class PurcharseReceipt_Binding
    {
        public static void Register(ILRuntime.Runtime.Enviorment.AppDomain app)
        {
            var flag = BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly;
            FieldInfo field;
            Type[] args;
            Type type = typeof(PurcharseReceipt);

            // DeclaredOnly restricts GetField to fields declared on PurcharseReceipt itself, so
            // each name must match a public field declared there.
            field = type.GetField("Store", flag);
            app.RegisterCLRFieldGetter(field, get_Store_0);
            app.RegisterCLRFieldSetter(field, set_Store_0);

            field = type.GetField("TransactionID", flag);
            app.RegisterCLRFieldGetter(field, get_TransactionID_1);
            app.RegisterCLRFieldSetter(field, set_TransactionID_1);

            field = type.GetField("Payload", flag);
            app.RegisterCLRFieldGetter(field, get_Payload_2);
            app.RegisterCLRFieldSetter(field, set_Payload_2);

        }

        static object get_Store_0(ref object o)
        {
            return ((PurcharseReceipt)o).Store;
        }
        /// <summary>
        /// Assigning a value that is not a string throws InvalidCastException; null is accepted and
        /// stored.
        /// </summary>
        static void set_Store_0(ref object o, object v)
        {
            ((PurcharseReceipt)o).Store = (System.String)v;
        }

        static object get_TransactionID_1(ref object o)
        {
            return ((PurcharseReceipt)o).TransactionID;
        }
        static void set_TransactionID_1(ref object o, object v)
        {
            ((PurcharseReceipt)o).TransactionID = (System.String)v;
        }

        static object get_Payload_2(ref object o)
        {
            return ((PurcharseReceipt)o).Payload;
        }
        static void set_Payload_2(ref object o, object v)
        {
            ((PurcharseReceipt)o).Payload = (System.String)v;
        }
    }
}
