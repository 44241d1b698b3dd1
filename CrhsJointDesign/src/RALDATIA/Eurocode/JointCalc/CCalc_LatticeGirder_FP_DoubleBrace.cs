using RALDATIA.Library.Messages;

namespace RALDATIA.Eurocode.JointCalc
{
    /// <summary>
    /// Lattice girder joint with one gusset plate for two angle braces: the first brace is checked
    /// as in CCalc_LatticeGirder_FP_Brace, the second by a joint of its own on the same chord and
    /// plate, whose messages and resistance this joint takes over.
    /// </summary>
    public class CCalc_LatticeGirder_FP_DoubleBrace : CCalc_LatticeGirder_FP_Brace
    {
        private CCalc_LatticeGirder_FP_Brace fSecondBrace;

        internal CCalc_LatticeGirder_FP_DoubleBrace(string DataSectionName, string TranslatedName, CMessages aMessages) : base(DataSectionName, TranslatedName, aMessages)
        {
        }

        /// <summary>
        /// The second brace on the plate, set up and loaded as a joint of its own; null for a
        /// single brace.
        /// </summary>
        internal void SetSecondBrace(CCalc_LatticeGirder_FP_Brace aSecondBrace)
        {
            fSecondBrace = aSecondBrace;
        }

        protected override int Get_NBraces()
        {
            return fSecondBrace == null ? 1 : 2;
        }

        protected override void DoDataCheck()
        {
            base.DoDataCheck();
            if (fSecondBrace == null)
                return;
            fSecondBrace.CalcDesignParameters();
            fSecondBrace.CalcDesignResistances();
            foreach (CMsg lMsg in fSecondBrace.Messages.GetMsgList())
                fMessages.AddMsg(lMsg);
        }

        protected override double Get_N_i_Rd(int iBrace, int aLc)
        {
            if (iBrace != 2 || fSecondBrace == null || !fSecondBrace.N_1_t_Rd.ContainsKey(aLc))
                return base.Get_N_i_Rd(iBrace, aLc);
            return N_2_Ed(aLc) >= 0 ? fSecondBrace.N_1_t_Rd[aLc] : fSecondBrace.N_1_c_Rd[aLc];
        }
    }
}
