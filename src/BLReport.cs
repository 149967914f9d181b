/*
 * Satisfies the IBLReport contract with members that have no behaviour: each one throws a plain
 * Exception as soon as it is called.
 */
using System;

using SRODL.ClassDefinition;
using SRODL.Interfaces;
using SafetyRally.Logger;

using SRDAL;

namespace SRBL
{
    /// <summary>
    /// No access modifier, so the class is internal to this assembly. Reading IsValid throws just
    /// like calling a method does.
    /// </summary>
    class BLReport : IBLReport
    {

        #region IBLStructure Members

        public bool IsValid
        {
            get { throw new Exception("The method or operation is not implemented."); }
        }

        public bool Validate()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void Insert()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void Delete()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void Update()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public System.Collections.ArrayList GetAllObjects()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        #endregion
    }
}
