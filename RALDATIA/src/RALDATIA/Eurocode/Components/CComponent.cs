/*
 * Base class for calculation components. It holds the name, the caption, a message list shared
 * through the constructor and a message list of its own. Subclasses register named data sections
 * in their constructors and mark each one as their setters receive data; Calculate runs the
 * subclass's DoCalculate only after every registered section is marked, and otherwise logs an
 * error and throws. Output passes one or all report sections to the subclass's DoOutput, and
 * DataCheck reports whether any error messages have been collected.
 */
using System;
using System.Collections.Generic;

using RALDATIA.Library.Language;
using RALDATIA.Library.Messages;
using RALDATIA.Library.Calculation;

using FW.DocumentOutputLib;


namespace RALDATIA.Eurocode.Components
{
    /// <summary>
    /// Subclasses supply DoCalculate and DoOutput and may override DoDataCheck and DoPrepare.
    /// </summary>
    [LanguageClass]
    public abstract class CComponent
    {

        //overriden methods of other classes do not allow additional optional arguments!!

        protected String fName;
        protected String fTransName;

        /// <summary>
        /// fLog is supplied by the caller and receives messages only in Terminate; fMessages
        /// belongs to this component and collects its warnings and errors.
        /// </summary>
        protected CMessages fLog;
        protected CMessages fMessages;

        /// <summary>
        /// Parallel lists: fSecsFlag[i] tells whether section fSecs[i] has received data. Both stay
        /// null until the first Add_DataSection call.
        /// </summary>
        private List<String> fSecs;
        private List<Boolean> fSecsFlag;


        public CComponent(String aName, String aCaption, CMessages aLog)
        {
            this.fName = aName;
            this.fTransName = aCaption;
            this.fLog = aLog;
            this.fMessages = new CMessages();
        }

        #region Init
        [LanguageInitMethod]
        static void Init(CLanguage aLang)
        {
            aLang.AddTransStr("General Assumptions", "General Assumptions");
            aLang.AddTransStr("State Limit Applies To", "State Limit Applies To");
            aLang.AddTransStr("Assumption", "Assumption");
            aLang.AddTransStr("Reference", "Reference");
            aLang.AddTransStr("Geometric Data", "Geometric Data");
            aLang.AddTransStr("Results", "Results");
            aLang.AddTransStr("Data", "Data");
            aLang.AddTransStr("Steel Section El., Respons.", "Steel Section El., Respons.");
            aLang.AddTransStr("Steel Section Element/Node", "Steel Section Element/Node");
            aLang.AddTransStr("Section", "Section");
            aLang.AddTransStr("Failure to load data for", "Failure to load data for");
            aLang.AddTransStr("Results - Member", "Results - Member");
            aLang.AddTransStr("No warnings", "No warnings");
            aLang.AddTransStr("Plate Data", "Plate Data");
            aLang.AddTransStr("Web_Plate", "Web plate thickness");
            aLang.AddTransStr("Step", "Step");
            aLang.AddTransStr("Fulfilled", "Fulfilled");
            aLang.AddTransStr("Welding Considerations", "Welding Considerations");
            aLang.AddTransStr("Yield Strength in Weld Area", "Yield Strength in Weld Area");
            aLang.AddTransStr("Not Fulfilled", "Not Fulfilled");
            aLang.AddTransStr("Stiffener Data", "Stiffener Data");
            aLang.AddTransStr("Horizontal Stiffener", "Horizontal Stiffener");
            aLang.AddTransStr("Beam Data", "Beam Data");
            aLang.AddTransStr("Column Data", "Column Data");
            aLang.AddTransStr("Loading", "Loading");
            aLang.AddTransStr("Safety Factors", "Safety Factors");
            aLang.AddTransStr("Partial safety factor gamma_M0", "Partial safety factor gamma_M0");
            aLang.AddTransStr("Partial safety factor gamma_M1", "Partial safety factor gamma_M1");
            aLang.AddTransStr("Partial safety factor gamma_M2", "Partial safety factor gamma_M2");
            aLang.AddTransStr("Partial safety factor gamma_c", "Partial safety factor gamma_c");
            aLang.AddTransStr("Design Resistance", "Design Resistance");
            aLang.AddTransStr("Stiffness Coefficient", "Stiffness Coefficient");
            aLang.AddTransStr("Effective Length", "Effective Length");
            aLang.AddTransStr("Effective Width", "Effective Width");
            aLang.AddTransStr("Reduction Factor", "Reduction Factor");
            aLang.AddTransStr("Component", "Component");
            aLang.AddTransStr("Check", "Check");
            aLang.AddTransStr("Result", "Result");
            aLang.AddTransStr("Passed", "Passed");
            aLang.AddTransStr("Failed", "Failed");
            aLang.AddTransStr("Warning", "Warning");
            aLang.AddTransStr("Error", "Error");
            aLang.AddTransStr("Information", "Information");
            aLang.AddTransStr("Column Web", "Column Web");
            aLang.AddTransStr("Column Flange", "Column Flange");
            aLang.AddTransStr("Beam Flange", "Beam Flange");
            aLang.AddTransStr("Beam Web", "Beam Web");
            aLang.AddTransStr("End Plate", "End Plate");
            aLang.AddTransStr("Bolts", "Bolts");
        }
        #endregion

        public String Name
        {
            get {
                return this.fName;
            }
        }

        public String TransName
        {
            get {
                return this.fTransName;
            }
        }

        /// <summary>
        /// Each new section starts unmarked. An id added twice gets two entries, and
        /// Set_DataSection marks only the first, so Check_DataSections keeps reporting the second.
        /// </summary>
        protected void Add_DataSection(String aId)
        {
            if (fSecs == null)
            {
                this.fSecs = new List<String>();
                this.fSecsFlag = new List<Boolean>();
            }

            fSecs.Add(aId);
            fSecsFlag.Add(false);
        }

        /// <summary>
        /// Unknown ids, and calls made when no section is registered, are ignored without error.
        /// </summary>
        protected void Set_DataSection(String aId)
        {
            if (fSecs == null)
            {
                return;
            }

            Int32 i = fSecs.IndexOf(aId);
            if (i != -1)
            {
                fSecsFlag[i] = true;
            }
        }

        /// <summary>
        /// Returns false and puts the first unmarked section, in registration order, into aSec; a
        /// component with no sections always passes.
        /// </summary>
        public bool Check_DataSections(ref String aSec)
        {
            if (fSecs == null)
            {
                return true;
            }

            Int32 i = 0;
            while (i < fSecsFlag.Count)
            {
                if (!fSecsFlag[i])
                {
                    aSec = fSecs[i];
                    return false;
                }
                i++;
            }
            return true;
        }

        /// <summary>
        /// Always throws. A non-null message is first added to the shared log, and a null message
        /// becomes a generic exception.
        /// </summary>
        public void Terminate(CMsg aMsg)
        {
            if (aMsg != null)
            {
                CMsg oMsg = this.fLog.AddMsg(aMsg);
                throw new CException(aMsg);
            }
            else
            {
                throw new CException("Unknown Error");
            }
        }

        /// <summary>
        /// Passes this component's messages to the given collection, or to a new one when none is
        /// given, and returns the result.
        /// </summary>
        public virtual CMessages GetMsgs(CMessages aMsgs = null)
        {
            if (aMsgs == null)
                aMsgs = new CMessages();
            return this.fMessages.GetMsgs(aMsgs);
        }

        protected virtual void DoDataCheck()
        { }

        /// <summary>
        /// True only when fMessages holds no Error-type message. Errors added during DoCalculate
        /// also count, so the result depends on when this is called.
        /// </summary>
        public bool DataCheck()
        {
            this.DoDataCheck();
            return (this.fMessages.nMsgs(EMsgType.Error) == 0);
        }

        protected abstract void DoCalculate();

        /// <summary>
        /// The error names the first missing section; e.g. an unmarked "SafetyFactors" reports that
        /// section, and Terminate throws before any calculation runs.
        /// </summary>
        public virtual void Calculate()
        {
            string s_sc = "";
            if (Check_DataSections(ref s_sc))
                DoCalculate();
            else
                Terminate(new CMsg(EMsgType.Error, null, this, "Failure to load data for {0}", s_sc));
        }

        protected virtual void DoPrepare()
        { }

        public void Prepare()
        {
            this.DoPrepare();
        }

        protected abstract void DoOutput(IDocumentOutput aOutput, EOutputSection aOutputAction);

        /// <summary>
        /// All writes Data, Loading and Results in that order; any other value writes nothing.
        /// </summary>
        public void Output(IDocumentOutput aOutput, EOutputSection aOutputAction)
        {
            if (aOutputAction == EOutputSection.All)
            {
                DoOutput(aOutput, EOutputSection.Data);
                DoOutput(aOutput, EOutputSection.Loading);
                DoOutput(aOutput, EOutputSection.Results);
                return;
            }
            
            if (aOutputAction == EOutputSection.Data)
            {
                DoOutput(aOutput, EOutputSection.Data);
                return;
            }
            
            if (aOutputAction == EOutputSection.Loading)
            {
                DoOutput(aOutput, EOutputSection.Loading);
                return;
            }

            if (aOutputAction == EOutputSection.Results)
            {
                DoOutput(aOutput, EOutputSection.Results);
                return;
            }
        }
    }
}
