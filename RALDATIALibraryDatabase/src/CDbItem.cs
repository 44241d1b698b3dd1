using RALDATIA.Library.DataObj;

namespace RALDATIA.Library.Database
{
	/// <summary>
	/// Base of every catalogue (database) item, such as a material or a geometry.
	/// </summary>
	public abstract class CDbItem : CDataObj
	{
		public CDbItem(string aName, string aCaption, CDataObj aParent, int aIndex, EDataObjFlags aFlags) : base(aName, aCaption, aParent, aIndex, aFlags)
		{
		}
	}
}
