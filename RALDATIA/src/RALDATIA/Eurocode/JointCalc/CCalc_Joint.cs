using System;
using System.Collections.Generic;
using System.Linq;

using FW.DocumentOutputLib;
using RALDATIA.Library.Calculation;
using RALDATIA.Library.Messages;
using RALDATIA.Library.Units;
using RALDATIA.Library.Vector;
using RALDATIA.Eurocode.Components;

namespace RALDATIA.Eurocode.JointCalc
{
    /// <summary>
    /// Base of every joint calculation. It holds the load cases (one vector of forces each), the
    /// national annex with its partial factors, the joint's own messages and the main results per
    /// load case, and runs the steps: data check, preparation once, calculation per load case and
    /// the work after it.
    /// </summary>
    public abstract class CCalc_Joint : CCalculation
    {
        public const string CheckMark = "\u2713";
        public const string BallotX = "\u2717";

        public enum EMemberConfig
        {
            CC, CI, CN, CR, CU, IC, IR, RC, RI, RR, RU, TT, PlC, PlR, PtC, PtR, KGirder, Left, Right,
            ROOFToHorisontal, TRUSSToHorisontal
        }

        public enum EConnectionType
        {
            Plain, FlangePlate, SidePlates, DivPlate, Cropped, CrankedChord
        }

        /// <summary>
        /// One load case: its name, its state and the vector of its forces (Loading_Dim values).
        /// </summary>
        public class CLoadCase
        {
            public CLoadCase(string aName, bool aIsConstructionState, int aDim)
            {
                Name = aName;
                IsConstructionState = aIsConstructionState;
                X_c_Ed = new CVector(aDim);
            }

            public string Name { get; private set; }
            public bool IsConstructionState { get; private set; }
            public bool IsFinalState { get { return !IsConstructionState; } }
            public bool IsExecutionState { get { return !IsConstructionState; } }
            public bool IsActive { get { return true; } }
            public bool IsUltimateLimitState { get { return true; } }
            public bool IsValid_Fin { get { return IsFinalState; } }
            public CVector X_c_Ed { get; private set; }
        }

        protected EN1993_1_1.NationalAnnexes.ENationalAnnex fNA;

        protected CCalc_Joint(string aName, string aCaption, CMessages aLog)
            : base(aName, aCaption, aLog)
        {
            LoadCaseSet = new SortedList<int, CLoadCase>();
        }

        #region partial factors

        protected double gamma_M0 { get { return EN1993_1_1.NationalAnnexes.Gamma_M0(fNA); } }
        /// <summary>EN 1993-1-1 6.1(1), recommended value.</summary>
        protected double gamma_M1 { get { return 1.0; } }
        protected double gamma_M2 { get { return EN1993_1_1.NationalAnnexes.Gamma_M2(fNA); } }
        protected double gamma_M5 { get { return EN1993_1_1.NationalAnnexes.Gamma_M5(fNA); } }

        #endregion

        #region load cases

        /// <summary>The load cases by their id (0-based; printed as id + 1).</summary>
        public SortedList<int, CLoadCase> LoadCaseSet { get; private set; }

        public SortedList<int, CLoadCase> Lcs { get { return LoadCaseSet; } }

        public int nLCs { get { return LoadCaseSet.Count; } }

        protected override IEnumerable<int> LoadCaseIds { get { return LoadCaseSet.Keys; } }

        /// <summary>Number of force components of one load case.</summary>
        protected abstract int Loading_Dim { get; }

        /// <summary>
        /// Creates load case aLc with a zero force vector; the forces are then written through
        /// Get_X_c_Ed(aLc).
        /// </summary>
        protected internal void SetLoading(string aName, int aLc, bool aIsConstructionState)
        {
            LoadCaseSet[aLc] = new CLoadCase(aName, aIsConstructionState, Loading_Dim);
        }

        public CVector Get_X_c_Ed(int aLc)
        {
            return LoadCaseSet[aLc].X_c_Ed;
        }

        /// <summary>
        /// A table with one row per load case: number, name and the chosen force components.
        /// </summary>
        protected void OutputLoading(IDocumentOutput aOutput, int[] aComponents, string[] aHeaders, CUnit[] aUnits, string aCaption)
        {
            ITable lTable = aOutput.AddTable(aComponents.Length + 2, aCaption);
            lTable.HeaderRowCount = 1;
            object[] lHeader = new object[aComponents.Length + 2];
            lHeader[0] = "LC";
            lHeader[1] = "";
            for (int i = 0; i < aComponents.Length; i++)
                lHeader[i + 2] = aHeaders[i] + (aUnits[i] == null ? "" : " [" + aUnits[i].ToString() + "]");
            lTable.AddRow(lHeader);
            foreach (int lc in LoadCaseSet.Keys)
            {
                object[] lRow = new object[aComponents.Length + 2];
                lRow[0] = lc + 1;
                lRow[1] = LoadCaseSet[lc].Name;
                for (int i = 0; i < aComponents.Length; i++)
                    lRow[i + 2] = aUnits[i] == null ? Get_X_c_Ed(lc)[aComponents[i]].ToString("0.###")
                        : aUnits[i].GetFormattedValue(Get_X_c_Ed(lc)[aComponents[i]]);
                lTable.AddRow(lRow);
            }
        }

        #endregion

        #region results

        /// <summary>
        /// The value of the result aResultLabel in the main results of each load case that has it.
        /// </summary>
        protected Dictionary<int, double> Get_Lcs_Dictionary(string aResultLabel)
        {
            Dictionary<int, double> lValues = new Dictionary<int, double>();
            foreach (KeyValuePair<int, CCalcRess> lRess in MainResults)
            {
                CDoubleRes lRes = lRess.Value == null ? null : lRess.Value.GetResult("", aResultLabel) as CDoubleRes;
                if (lRes != null)
                    lValues[lRess.Key] = lRes.Value;
            }
            return lValues;
        }

        #endregion

        #region hooks

        protected abstract override void DoCalculate(int aLc);

        /// <summary>Runs once after all load cases; gathers the messages of the components.</summary>
        protected override void DoAfterCalculation()
        {
            base.DoAfterCalculation();
            foreach (CComponent lCpnt in GetAllComponents())
                if (lCpnt != null)
                    lCpnt.GetMsgs(fMessages);
        }

        protected virtual CComponent[] GetAllComponents()
        {
            return new CComponent[0];
        }

        protected abstract void DoOutput(IDocumentOutput aOutput, EOutputSection aOutputSection);

        public virtual void Iterate_MN_Resistance(int aLc)
        {
        }

        public virtual void Post_CalcUtilization(int aLc)
        {
        }

        public virtual void FinalizeCalculation()
        {
        }

        #endregion

        #region drivers

        public virtual void CalcStiffnessResistance()
        {
        }

        /// <summary>All writes Data, Loading and Results in that order.</summary>
        public void Output(IDocumentOutput aOutput, EOutputSection aOutputSection)
        {
            if (aOutputSection == EOutputSection.All)
            {
                DoOutput(aOutput, EOutputSection.Data);
                DoOutput(aOutput, EOutputSection.Loading);
                DoOutput(aOutput, EOutputSection.Results);
            }
            else
                DoOutput(aOutput, aOutputSection);
        }

        #endregion
    }
}
