using System;

using A = RALDATIA.Laguage.A;

using RALDATIA.Library.Language;
using RALDATIA.Library.Observer;
using RALDATIA.Library.Messages;
using RALDATIA.Library.Units;


namespace RALDATIA.Library.DataObj
{
    #region public interface IRefProp
    /// <summary>
    /// A property that refers to another data object by full name.
    /// </summary>
    public interface IRefProp
    {
        /// <summary>
        /// Setting the full name changes which object the property points to.
        /// </summary>
        String FullName
        {
            get;
            set;
        }

        string Name { get; }
        string Description { get; }

        CDataProp Clone();

        /// <summary>
        /// The referenced object resolved from the stored name.
        /// </summary>
        CDataObj ValueAsDataObj { get; }
        CDataObj Parent { get;  }

        Type Type { get; }
        string TypeName { get; }
        string TransTypeName { get; }

        string ValueTypeName { get; }
        string ValueTransTypeName { get; }

        /// <summary>
        /// Object types the reference may point to, together with Filter.
        /// </summary>
        Type[] Types { get; }
        CDataFilter Filter { get; }
    }
    #endregion public interface IRefProp
}

namespace RALDATIA.Library.DataObj
{
    /// <summary>
    /// A reference to an object of the same root tree (external references are IExtRefProp);
    /// only these are followed for referring objects and rewritten on a rename.
    /// </summary>
    public interface IPrjRefProp : IRefProp
    {
    }
}
