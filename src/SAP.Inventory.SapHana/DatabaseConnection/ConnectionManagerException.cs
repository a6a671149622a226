/*
 * Exception both database backends raise to wrap any failure, keeping the original as the inner
 * exception; the protected constructor supports serialization.
 */
using System;
using System.Runtime.Serialization;

namespace SAP.Inventory.DatabaseConnection
{
    [Serializable]
    public class ConnectionManagerException : Exception
    {
        public ConnectionManagerException() : base()
        {
        }

        public ConnectionManagerException(string message) : base(message)
        {
        }

        public ConnectionManagerException(string message, Exception e) : base(message, e)
        {
        }

        protected ConnectionManagerException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
