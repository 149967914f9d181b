using System;

namespace SRODL.Exceptions.DAL
{
    /// <summary>
    /// Thrown by the data layer when the database refuses a call; ErroCode is the numeric
    /// SQLSTATE, or CodigoErro.Desconhecido where the state is not numeric.
    /// </summary>
    public class DBMessage : Exception
    {
        private int erroCode;

        public DBMessage(int erroCode, string message, Exception innerException)
            : base(message, innerException)
        {
            this.erroCode = erroCode;
        }

        public int ErroCode
        {
            get { return erroCode; }
        }
    }
}
