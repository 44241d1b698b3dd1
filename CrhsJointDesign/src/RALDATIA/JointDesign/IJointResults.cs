/*
 * Declares the Sortcase keys a caller can pass to GetResults, and the generic interface through
 * which a designer returns its CCalc_Joint results, optionally ordered by those keys.
 */
#region using

using System.Collections.Generic;

using RALDATIA.CalcLib;
using RALDATIA.Eurocode.JointCalc;

#endregion

namespace RALDATIA.JointDesign
{
    public enum Sortcase
    {
        stifforwebplatecount,
        haunchcount,
        extended,
        boltcount,
        boltdiam,
        platethick,
        weldthick,
        stiffness,
        M_res,
        V_res,
        Ductile,
        util_MN,
        util_V
    }
}

namespace CrhsJointDesign
{
    internal interface IJointResults<T> : IJointDesigner where T : CCalc_Joint
    {
        IList<T> GetResults (IList<RALDATIA.JointDesign.Sortcase> sortparams);
    }
}
