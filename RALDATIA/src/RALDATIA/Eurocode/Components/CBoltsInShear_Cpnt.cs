/*
 * Computes the design shear resistance of one bolt, of a row of n2 bolts, and a reduced row value,
 * using the EN1993_1_8 helpers. SetData_General stores all inputs at once and marks the single
 * data section. DoCalculate creates a new result collector on every run, and the Results output
 * reads named results back from it, so DoCalculate must run before DoOutput.
 */
using RALDATIA.Library.Messages;
using RALDATIA.Library.Calculation;
using FW.DocumentOutputLib;
using RALDATIA.Library.Language;
namespace RALDATIA.Eurocode.Components
{
    [LanguageClass]
    public class CBoltsInShear_Cpnt : CComponent
    {
        private EN1993_1_8.EBoltClass aBoltClass;
        private double A;
        private double A_s;
        private double gamma_M2;
        private int n2;
        private bool IsShearPlaneInThread;
        /// <summary>
        /// The three results stay NaN until DoCalculate assigns them, so values read too early show
        /// as NaN.
        /// </summary>
        private double F_v_Rd_Bolt__ = double.NaN;
        public double F_v_Rd_Bolt
        {
            get { return F_v_Rd_Bolt__; }
            private set { F_v_Rd_Bolt__ = value; }
        }
        private double F_v_Rd_Row__ = double.NaN;
        public double F_v_Rd_Row
        {
            get { return F_v_Rd_Row__; }
            private set { F_v_Rd_Row__ = value; }
        }
        private double F_v_Tens_Rd_Row__ = double.NaN;
        public double F_v_Tens_Rd_Row
        {
            get { return F_v_Tens_Rd_Row__; }
            private set { F_v_Tens_Rd_Row__ = value; }
        }
        private CCalcRess aCalcRess;
        public CBoltsInShear_Cpnt(string aName, string aCaption, CMessages aMessages)
            : base(aName, aCaption, aMessages)
        {
            Add_DataSection("Data1");
        }

        [LanguageInitMethod]
        private static void LanguageInitMethod(CLanguage aLanguage)
        {
        }

        public void SetData_General(EN1993_1_8.EBoltClass BoltClass, double A, double A_s, double gamma_M2, int n2, bool IsShearPlaneInThread)
        {
            this.aBoltClass = BoltClass;
            this.A = A;
            this.A_s = A_s;
            this.n2 = n2;
            this.gamma_M2 = gamma_M2;
            this.IsShearPlaneInThread = IsShearPlaneInThread;
            Set_DataSection("Data1");
        }

        protected override void DoCalculate()
        {
            // A new collector per run discards results from an earlier calculation; DoOutput
            // depends on this field being set.
            aCalcRess = new CCalcRess(fLog, fMessages);
            // F_v_Rd divides by the code's gamma_M2; the factor given to SetData_General replaces it.
            F_v_Rd_Bolt = EN1993_1_8.F_v_Rd(aBoltClass, A, A_s, IsShearPlaneInThread, aCalcRess) * EN1993_1_8.Gamma_M2(null) / gamma_M2;
            // The row value scales linearly with the bolt count; n2 = 0 gives zero.
            F_v_Rd_Row = n2 * F_v_Rd_Bolt;
            // Scales the row resistance by a fixed factor just under 0.29; a row value of 100000
            // gives about 28571.
            F_v_Tens_Rd_Row = 0.28571428571428575 * F_v_Rd_Row;
        }
        protected override void DoOutput(IDocumentOutput aOutput, EOutputSection aOutputSection)
        {
            // Data and Loading sections write nothing; only Results produces text.
            switch (aOutputSection)
            {
                case EOutputSection.Data:
                    break;
                case EOutputSection.Loading:
                    break;
                case EOutputSection.Results:
                    // The names looked up here must match the names the calculation stored in
                    // aCalcRess; F_v_Tens_Rd_Row is not written.
                    IText t2 = aOutput.AddText(aCalcRess.GetResult("", "F_v_Rd_Bolt").ToLongString(CLng.EDest.Word));
                    aOutput.AddText(aCalcRess.GetResult("", "F_v_Rd_Row").ToLongString(CLng.EDest.Word));
                    break;
                default:
                    break;
            }
        }
    }
}
