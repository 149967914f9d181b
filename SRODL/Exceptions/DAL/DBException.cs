using System;

namespace SRODL.Exceptions.DAL
{
    /// <summary>
    /// Thrown by the business layer with the translated text of a database error.
    /// </summary>
    public class DBException : Exception
    {
        public DBException(string message)
            : base(message)
        {
        }
    }
}
