/*
 * Output sections: All, Data, Loading and Results are the only distinct values. Every further name
 * is an alias for Data, Loading or Results, so code that tests for one of those also accepts all
 * of its aliases.
 */
using System.Security.Permissions;

using RALDATIA.Library.Language;

using RALDATIA.Eurocode;

namespace RALDATIA.Eurocode.Components
{
    public enum EOutputSection
    {
        /// <summary>
        /// All has the value zero, so an unset field or default(EOutputSection) reads as All.
        /// </summary>
        All,
        Data,
        Loading,
        Results,
        // other spellings used by the joint classes, in their order data, loading, results
        Input = Data,
        General = Data,
        DataCheck = Data,
        Design = Data,
        Intro = Data,
        Context = Data,
        Summary = Data,
        Critical = Data,
        eInitial = Data,
        EChapterForCost = Data,
        Loads = Loading,
        Verification = Loading,
        ConstructionState = Loading,
        Internal = Loading,
        Intermediate = Loading,
        ExtraSections = Loading,
        Action = Loading,
        Detailed = Loading,
        eData = Loading,
        EUtilisations = Loading,
        Check = Results,
        Checks = Results,
        Output = Results,
        Calc = Results,
        eResults = Results,
        EInputData = Results
    }
}
