using System.Collections.Generic;
using System.IO;
using CrhsJointDesign;
using static RALDATIA.Eurocode.EN1993_App;
using static RALDATIA.Eurocode.EN1993_1_1.NationalAnnexes;

namespace App.Start
{
    /// <summary>
    /// Automatic design of double web cleats (DwcJointDesigner): the beam, the supporting member,
    /// the axial and the shear force, the gap, the tolerance and either plate cleats or the angles
    /// angle1, angle2 ... (CL_Section(name, b, h, t, r_1, r_2, f_y, f_u, grade)) to try go to the
    /// designer, which sweeps its own ranges (bolt classes, M12 to M36, cleats of 5 to 40 mm or the
    /// given angles, 2 to 5 web rows and 1 to 5 support rows in 1 or 2 columns). Then one line per
    /// candidate in the designer's order. SI units; sections as in the finplate job.
    /// </summary>
    public class DesignCleatJob : CJob
    {
        public override string Name
        {
            get { return "design-cleat"; }
        }

        public override int Run(string[] aArgs, TextWriter aOut)
        {
            CInput input = CJobHelper.Load(aArgs, Name);
            List<CL_Section> angles = new List<CL_Section>();
            for (int i = 1; input.Has("angle" + i); i++)
                angles.Add(CJobHelper.Read<CL_Section>(input, "angle" + i));
            DwcJointDesigner designer = new DwcJointDesigner(CJobHelper.Section(input, "beam"), CJobHelper.Section(input, "support"), input.GetDouble("N_Ed", 0),
                input.GetDouble("V_Ed"), input.GetDouble("gap"), input.GetDouble("tolerance", 0), input.GetBool("useAngles"), angles, input.GetEnum<ENationalAnnex>("annex"));
            return CDesignJob.Write(aOut, designer.GetResults(), designer.GetLayout, CDesignJob.V_Rd);
        }
    }
}
