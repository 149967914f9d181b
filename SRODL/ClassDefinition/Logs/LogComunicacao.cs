using System;

namespace SRODL.ClassDefinition.Logs
{
    /// <summary>
    /// One record of the communication log of a race stage: the vehicle, the command and whether it
    /// succeeded.
    /// </summary>
    public class LogComunicacao : ILogComunicacao
    {
        public int LogComunicacaoID { get; set; } = Int32.MinValue;
        public int ProvaID { get; set; } = Int32.MinValue;
        public int EtapaID { get; set; } = Int32.MinValue;
        public int VeiculoID { get; set; } = Int32.MinValue;
        public int ComandoID { get; set; } = Int32.MinValue;
        public bool Sucesso { get; set; }
    }
}
