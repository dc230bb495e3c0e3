// Stands in for OpenPop.NET's exception for a login that the POP3 server refuses.
using System;

namespace OpenPop.Pop3.Exceptions
{
    public class InvalidLoginException : Exception
    {
        public InvalidLoginException(Exception innerException)
            : base("The server did not accept the user credentials", innerException)
        {
        }
    }
}
