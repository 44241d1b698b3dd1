using RALDATIA.Eurocode.Components;
using RALDATIA.Library.DataObj;
using RALDATIA.Library.Messages;

namespace App.Joints
{
	internal partial class BeamToColumnJoint : EurocodeJointBase
	{
		override protected void DoDataCheck()
		{
			// Base joint checks run first, so their messages come before the error below.
			base.DoDataCheck();

			// The extra check applies only when the configuration is the enum's default member.
			if (JointConfig == default(EJointConfig2))
			{
				// Negating the plate's top offset gives how far the plate stands out above the beam;
				// at the top of a column that may not exceed the column extension ColExt.
				if (IsTopOfColumn && -PlateTopOffset > ColExt)
				{
					CMsg dVar = fMessages.AddMsg(new CDataMsg(EMsgType.Error, EDataMsgOrigin.DataCheck, null, null, ResourceLoader.arr(13534), new object[0]));
				}
			}
		}
	}

}
