using System;
using SafetyRally.Logger;
using SRODL.Exceptions.BL;
using SRODL.Interfaces;

namespace SRDAL.Utils
{
    /// <summary>
    /// Finds the text for an error code in Portuguese, or in English when the nacionality is
    /// English; a code it does not know gets the general text.
    /// </summary>
    public class MensagemErro : IDALMensagemErro
    {
        private ISRLog log;

        public MensagemErro(ISRLog log)
        {
            this.log = log;
        }

        public string ObterDescricaoErro(int erroCode, string nacionality)
        {
            int lingua = String.Equals(nacionality, "EN", StringComparison.OrdinalIgnoreCase) ? 1 : 0;
            string[] textos;
            if (!TextosErro.Textos.TryGetValue(erroCode, out textos))
            {
                textos = TextosErro.Geral;
            }
            log.DebugFormat("Erro {0}: {1}", erroCode, textos[lingua]);
            return textos[lingua];
        }
    }
}
