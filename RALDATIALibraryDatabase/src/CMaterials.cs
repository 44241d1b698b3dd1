/*
 * Holds materials as a folder typed to CMaterial. Both check overrides only defer to the base
 * folder.
 */
using System.Collections.Generic;
using RALDATIA.Library.DataObj;

namespace RALDATIA.Library.Database
{
	public class CMaterials : CDataFolder<CMaterial>
	{
		public CMaterials(string aName, string aCaption, CDataObj aParent, int aIndex, EDataObjFlags aFlags) : base (aName, aCaption, aParent, aIndex, aFlags)
		{
		}
	
		protected override void DoCheckData()
		{
			base.DoCheckData ();
		}

		protected override void DoCheckDataRejects(CDataProp aDataProp, List<string> RejectMsgs)
		{
			base.DoCheckDataRejects (aDataProp, RejectMsgs);
		}
	}
}
