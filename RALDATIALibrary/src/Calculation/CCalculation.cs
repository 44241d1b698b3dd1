using System;
using System.Collections.Generic;
using FW.DocumentOutputLib;
using RALDATIA.Library.Messages;

namespace RALDATIA.Library.Calculation
{
    /// <summary>
    /// Base of every check. A calculation registers the data sections it needs; its setters mark
    /// them as set. The run checks the sections and the data, prepares once, calculates each load
    /// case and finishes with DoAfterCalculation; results go to MainResults per load case,
    /// messages to Messages. A calculation with a required section not set reports it and does
    /// not calculate.
    /// </summary>
    public abstract class CCalculation
    {
        /// <summary>
        /// The actions a data section is needed for; ENone (Ignore, Optional) sections are never
        /// required. AUS, ED and NK are the run passes of a joint configuration.
        /// </summary>
        [Flags]
        public enum EAction
        {
            ENone = 0,
            Ignore = ENone,
            Optional = ENone,
            Input = 1 << 0,
            Data = 1 << 1,
            File = 1 << 2,
            ReadWrite = 1 << 3,
            InputAndOutput = 1 << 4,
            CompanyData = 1 << 5,
            ShellDefaultValues = 1 << 6,
            Beam = 1 << 7,
            eConnectedMembersAndLoads = 1 << 8,
            eConnFaceAndJointConfig = 1 << 9,
            Assemble = 1 << 10,
            DoPrepare = 1 << 11,
            Calculate = 1 << 12,
            Calculation = Calculate,
            ReCalculate = 1 << 13,
            AUS = 1 << 14,
            ED = 1 << 15,
            NK = 1 << 16,
            ALL = (1 << 17) - 1,
            All = ALL
        }

        protected string fCaption;
        /// <summary>
        /// The shared log of the run; fMessages is this calculation's own list.
        /// </summary>
        protected CMessages fLog;
        protected CMessages fMessages;

        private List<string> fSecs = new List<string>();
        private List<EAction> fSecsActions = new List<EAction>();
        private List<bool> fSecsFlag = new List<bool>();
        private bool fIsPrepared;

        protected CCalculation(string aName, string aCaption, CMessages aLog)
        {
            fCaption = aCaption;
            fLog = aLog;
            fMessages = new CMessages();
            MainResults = new Dictionary<int, CCalcRess>();
        }

        public CMessages Messages
        {
            get
            {
                return fMessages;
            }
        }

        /// <summary>
        /// The results of each load case, filled by DoCalculate; emptied when the run prepares.
        /// </summary>
        public Dictionary<int, CCalcRess> MainResults { get; private set; }

        /// <summary>
        /// The load cases DoCalculate runs for, in order.
        /// </summary>
        protected virtual IEnumerable<int> LoadCaseIds
        {
            get
            {
                return new int[0];
            }
        }

        protected void Add_DataSection(string aId, EAction aAction)
        {
            fSecs.Add(aId);
            fSecsActions.Add(aAction);
            fSecsFlag.Add(false);
        }

        /// <summary>
        /// Unknown ids are ignored.
        /// </summary>
        protected void Set_DataSection(string aId)
        {
            int i = fSecs.IndexOf(aId);
            if (i != -1)
                fSecsFlag[i] = true;
        }

        /// <summary>
        /// Returns false and the first required section not set, in registration order.
        /// </summary>
        protected bool Check_DataSections(ref string aSec)
        {
            for (int i = 0; i < fSecs.Count; i++)
            {
                if (!fSecsFlag[i] && fSecsActions[i] != EAction.ENone)
                {
                    aSec = fSecs[i];
                    return false;
                }
            }
            return true;
        }

        protected virtual void DoDataCheck()
        { }

        protected virtual void DoPrepare()
        { }

        protected virtual void DoCalculate(int aLc)
        { }

        protected virtual void DoAfterCalculation()
        { }

        protected virtual void DoReset(EAction aAction)
        {
            fMessages.ClearMsgs();
            MainResults.Clear();
            fIsPrepared = false;
        }

        /// <summary>
        /// By default the design run: CalcDesignParameters, then CalcDesignResistances.
        /// </summary>
        protected virtual bool DoExecute(EAction aAction, bool aQuiet, CCalcRess aCalcRess)
        {
            CalcDesignParameters();
            return CalcDesignResistances();
        }

        protected virtual void DoOutput(EAction aAction, IDocumentOutput aOutput)
        { }

        public bool Execute(EAction aAction, bool aQuiet, CCalcRess aCalcRess)
        {
            return DoExecute(aAction, aQuiet, aCalcRess);
        }

        public void Output(EAction aAction, IDocumentOutput aOutput)
        {
            DoOutput(aAction, aOutput);
        }

        /// <summary>
        /// Clears the messages and results, checks that the required data sections are set (else
        /// reports the first missing one), runs DoDataCheck and, without errors, prepares.
        /// </summary>
        public void CalcDesignParameters()
        {
            DoReset(EAction.Calculate);
            string sec = null;
            if (!Check_DataSections(ref sec))
            {
                fMessages.AddMsg(new CMsg(EMsgType.Error, EDataMsgOrigin.Data, fCaption, "Failure to load data for {0}", sec));
                return;
            }
            DoDataCheck();
            if (!fMessages.HasMsgs(EMsgType.Error))
                PrepareCalculation();
        }

        /// <summary>
        /// Calculates every load case when the parameters were prepared; true when no error was
        /// reported.
        /// </summary>
        public bool CalcDesignResistances()
        {
            if (fIsPrepared)
                RunCalculation();
            fIsPrepared = false;
            return !fMessages.HasMsgs(EMsgType.Error);
        }

        public void PrepareCalculation()
        {
            MainResults.Clear();
            DoPrepare();
            fIsPrepared = true;
        }

        public void RunCalculation()
        {
            foreach (int lc in LoadCaseIds)
                DoCalculate(lc);
            DoAfterCalculation();
        }

        public void bby()
        {
            CalcDesignParameters();
        }

        public bool bca()
        {
            return CalcDesignResistances();
        }
    }
}
