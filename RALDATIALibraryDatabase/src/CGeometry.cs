using System.Collections.Generic;
using RALDATIA.Library.DataObj;

namespace RALDATIA.Library.Database
{
	/// <summary>
	/// A geometry (profile) catalogue item; it names the materials that may be used with it.
	/// </summary>
	public abstract class CGeometry : CDbItem
	{
		public CGeometry(string aName, string aCaption, CDataObj aParent, int aIndex, EDataObjFlags aFlags) : base(aName, aCaption, aParent, aIndex, aFlags)
		{
		}

		/// <summary>
		/// The names of the allowed materials.
		/// </summary>
		public abstract IEnumerable<string> AvailMaterials { get; }
	}
}
