using System;
using System.Collections;

using SafetyRally.Logger;

using SRODL.Interfaces.Dispositivos;
using SRODL.ClassDefinition.Dispositivos;

namespace SRBL.Dispositivos
{
   /// <remarks>
   /// Concrete class that acts as BusinessLayer for DispositivoComunicacao.
   /// </remarks>
   public class BLDispositivoComunicacao : IBLDispositivoComunicacao
   {
		#region Declarations

      /// <summary>
      /// The only state the validators read; it must be set before Validate runs.
      /// </summary>
      private IDispositivoComunicacao pDispCom;
      private bool isValid;
      private SafetyRally.Logger.ISRLog log;

		#endregion

      #region Constructors

      /// <summary>
      /// Unlike the other business classes, this one has no data layer or error helper, so nothing
      /// is persisted.
      /// </summary>
      public IDispositivoComunicacao DispositivoComunicacao
      {
         get
         {
            return pDispCom;
         }
         set
         {
            pDispCom = value;
         }
      }

		/// <summary>
		/// Constructor with IDispositivoComunicacao parameter.
		/// </summary>
      public BLDispositivoComunicacao(IDispositivoComunicacao pDispCom)
      {
         log = SRLogManager.GetCommonLogger();
         log.Debug("Initializing BLDispositivoComunicacao with IDispositivoComunicacao parameter");
         // A null device is only logged; Validate would then fail with a NullReferenceException.
         if(pDispCom == null)
         {
            log.Info("IDispositivoComunicacao null");
         }
         this.pDispCom = pDispCom;
      }

		/// <summary>
		/// Default Constructor.
		/// </summary>
		public BLDispositivoComunicacao()
		{
         log = SRLogManager.GetCommonLogger();
         log.Debug("Initializing BLDispositivoComunicacao");
		}

		#endregion Constructors
      #region Properties
      /// <summary>
      /// This getter can throw, because Validate throws on bad data instead of returning false.
      /// </summary>
      public bool IsValid
      {
         get
         {
            isValid = Validate();
            return isValid;
         }
      }
      #endregion Properties

		#region Methods

		#region Members of IBLStructure

      /// <summary>
      /// Method to validate a DispositivoComunicacao instance.
      /// </summary>
      /// <remarks>
      /// Method that verifies if a DispositivoComunicacao instance is valid.
      /// </remarks>
      /// <returns>
      /// A boolean that is true if IDispositivoComunicacao is valid or false if not.
      /// </returns>
      public bool Validate()
      {
         // Short-circuits, so the brand is checked only after the designation passes; the first
         // failure throws instead of returning false.
         return ValidaDesignacao() && ValidaMarca();
      }
      /// <summary>
      /// Method to insert a DispositivoComunicacao instance.
      /// </summary>
      /// <remarks>
      /// NotSupportedException always thrown.
      /// </remarks>
      public void Insert()
      {
         throw new NotSupportedException();
      }
      /// <summary>
      /// Method to delete a DispositivoComunicacao instance.
      /// </summary>
      /// <remarks>
      /// NotSupportedException always thrown.
      /// </remarks>
      public void Delete()
      {
         throw new NotSupportedException();
      }
      /// <summary>
      /// Method to update a DispositivoComunicacao instance.
      /// </summary>
      /// <remarks>
      /// NotSupportedException always thrown.
      /// </remarks>
      public void Update()
      {
         throw new NotSupportedException();
      }
      /// <summary>
      /// Method to list all DispositivoComunicacao instances.
      /// </summary>
      /// <remarks>
      /// NotSupportedException always thrown.
      /// </remarks>
      public ArrayList GetAllObjects()
      {
         throw new NotSupportedException();
      }
		#endregion Members of IBLStructure

		#region DispositivoComunicacao aux methods

      /// <summary>
      /// Method that validates the property Designacao IsNotNull and length greater than 0.
      /// </summary>
      /// <remarks>
      ///  Throws an ArgumentNullException if property data is not instanciated (null). 
      ///  or
      ///  An ArgumentException if property Designação Length is 0 
      /// </remarks>
      /// <returns>
      /// Boolean that is true if the Designacao property IsNotNull and Length greater than 0 otherwise thorws exception.
      /// </returns>
      protected bool ValidaDesignacao()
      {
         // Reports a null designation as ArgumentNullException with parameter name Designacao.
         if (pDispCom.Designacao == null)
            throw new ArgumentNullException("Designacao", "Não foi instanciada a property");

         // An empty string fails, but a string of spaces passes because it has a length of at
         // least one.
         bool isOK = pDispCom.Designacao.Length > 0;

         if (!isOK)
            throw new ArgumentException("Preenchimento necessário!", "Designacao");

         return isOK;
      }

      /// <summary>
      /// Method that validates the property MarcaID not equal 0.
      /// </summary>
      /// <remarks>
      ///  Throws an ArgumentException if property MarcaID is equal to 0
      /// </remarks>
      /// <returns>
      /// Boolean that is true if MarcaID not equal 0 otherwise thorws exception.
      /// </returns>
      protected bool ValidaMarca()
      {
         // Zero and negative brand IDs both fail, for example MarcaID = 0 or MarcaID = -1.
         bool isOK = pDispCom.MarcaID > 0;

         if (!isOK)
            throw new ArgumentException("Preenchimento necessário!", "Marca");

         return isOK;
      }

		#endregion DispositivoComunicacao aux methods

		#endregion Methods
   }
}
