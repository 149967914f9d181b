using System;
using System.Collections;
using SRODL.Interfaces.RecursosHumanos;
using SRODL.ClassDefinition.RecursosHumanos;
using SafetyRally.Logger;
using SRODL.Interfaces;

namespace SRBL.RecursosHumanos
{
    /// <summary>
    /// BL Structure for class Pessoa
    /// derived from IBLPessoa interface
    /// part of SRODL solution
    /// </summary>
    public class BLPessoa : IBLPessoa, IBLStructure
    {
        #region Fields
        /// <summary>
        /// Holds no data-access object, so this class can only validate; the persistence methods
        /// below all throw.
        /// </summary>
        private IPessoa pPessoa;
        private bool isValid;
        private ISRLog log;
        private IDALMensagemErro ErrorHelper;
        #endregion

        #region Public properties
        /// <summary>
        /// Gets or Sets IPessoa
        /// </summary>
        public IPessoa Pessoa
        {
            get
            {
                return pPessoa;
            }

            set
            {
                pPessoa = value;
            }
        }

        #endregion

        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="ppess">IPessoa object</param>
        public BLPessoa(IPessoa ppess)
            : this()
        {
            // A null argument is only logged and then stored, so a later Validate call
            // dereferences it and fails there rather than here.
            if (ppess == null)
            {
                log.Info("IPessoa null");
            }
            pPessoa = ppess;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public BLPessoa()
        {
            this.log = SRLogManager.GetCommonLogger();
            log.Debug("Initializing BLPessoa");
            this.ErrorHelper = new SRDAL.Utils.MensagemErro(log);
        }
        #endregion Constructor

        #region Public interface methods
        /// <summary>
        /// Recomputed on every read, so reading this can throw the same exceptions as Validate.
        /// </summary>
        public bool IsValid
        {
            get
            {
                isValid = Validate();
                return isValid;
            }
        }

        /// <summary>
        /// Only the name is checked. An empty or missing Nome throws instead of returning false, so
        /// a returned value is always true.
        /// </summary>
        public bool Validate()
        {
            return ValidaNome();
        }

        /// <summary>
        /// Insert a new Pessoa
        /// </summary>
        public void Insert()
        {
            // Callers going through IBLStructure get NotSupportedException from all four
            // persistence methods of this class.
            throw new NotSupportedException();
        }

        /// <summary>
        /// Delete the Pessoa record
        /// </summary>
        public void Delete()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Update the Pessoa record
        /// </summary>
        public void Update()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Retrives all Pessoas
        /// </summary>
        /// <returns>ArrayList containing Pessoa objects</returns>
        public ArrayList GetAllObjects()
        {
            throw new NotSupportedException();
        }
        #endregion

        #region Auxiliar methods for validation
        /// <summary>
        /// Performs validation on property Nome
        /// </summary>
        /// <returns></returns>
        protected bool ValidaNome()
        {
            // A null Nome and an empty Nome raise different exception types, so callers can tell a
            // property that was never set from one that was left blank.
            if (pPessoa.Nome == null)
            {
                throw new ArgumentNullException("Nome", "Não foi instanciada a property");
            }
            bool result = pPessoa.Nome.Length > 0;
            if (!result)
            {
                throw new ArgumentException("Preenchimento Necessário!", "Nome");
            }
            return result;
        }
        #endregion

    }
}
