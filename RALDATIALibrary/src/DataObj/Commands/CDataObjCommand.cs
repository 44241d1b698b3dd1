using System;
using System.Collections.Generic;

namespace RALDATIA.Library.DataObj.Commands
{
    /// <summary>
    /// A change of the data tree that can be undone; objects are found again by full name.
    /// </summary>
    public abstract class CDataObjCommand
    {
        protected CRootDataObj fRootDataObj;
        private ECommandFlags fFlags;

        public CDataObjCommand(string aCaption, CRootDataObj aRootDataObj)
            : this(aCaption, aRootDataObj, ECommandFlags.None)
        {
        }

        public CDataObjCommand(string aCaption, CRootDataObj aRootDataObj, ECommandFlags aFlags)
        {
            fRootDataObj = aRootDataObj;
            fFlags = aFlags;
        }

        public ECommandFlags Flags
        {
            get { return fFlags; }
        }

        protected abstract bool DoReExecute();

        protected abstract bool DoUnExecute();

        /// <summary>
        /// Runs the command and, when it succeeds, records it for undo in the root's command
        /// manager.
        /// </summary>
        public bool Execute()
        {
            return fRootDataObj.CommandManager.Execute(this);
        }

        internal bool ReExecute()
        {
            return DoReExecute();
        }

        internal bool UnExecute()
        {
            return DoUnExecute();
        }
    }

    /// <summary>
    /// The undo and redo lists of a root: each step is one command or a group of commands that
    /// undo together.
    /// </summary>
    public class CCommandManager
    {
        private class CStep
        {
            public List<CDataObjCommand> Commands = new List<CDataObjCommand>();

            /// <summary>
            /// A step of NoStopOnUndoRedo commands only (such as selections) is passed over: undo
            /// and redo go on to the next step.
            /// </summary>
            public bool NoStop
            {
                get { return Commands.TrueForAll(c => (c.Flags & ECommandFlags.NoStopOnUndoRedo) != 0); }
            }
        }

        private CRootDataObj fRootDataObj;
        private List<CStep> fUndoSteps = new List<CStep>();
        private List<CStep> fRedoSteps = new List<CStep>();
        private CStep fGroup;
        private int fGroupCount;
        private bool fGroupSuspendsUpdate;
        private bool fModified;

        public CCommandManager(CRootDataObj aRootDataObj)
        {
            fRootDataObj = aRootDataObj;
        }

        /// <summary>
        /// True after a recorded change, an undo, a redo or an external change.
        /// </summary>
        public bool Modified
        {
            get { return fModified; }
            set { fModified = value; }
        }

        internal bool Execute(CDataObjCommand aCommand)
        {
            bool result = aCommand.ReExecute();
            if (result && (aCommand.Flags & ECommandFlags.NotInUndoRedo) == 0)
            {
                if (fGroup != null)
                    fGroup.Commands.Add(aCommand);
                else
                {
                    CStep step = new CStep();
                    step.Commands.Add(aCommand);
                    fUndoSteps.Add(step);
                }
                fRedoSteps.Clear();
                fModified = true;
            }
            return result;
        }

        /// <summary>
        /// The commands executed until the matching EndGroupCmd undo as one step; groups may nest,
        /// the outermost one counts. With aSuspendUpdate the views are updated once at the end.
        /// </summary>
        public void StartGroupCmd(string aCaption, bool aSuspendUpdate)
        {
            if (fGroupCount++ == 0)
            {
                fGroup = new CStep();
                fGroupSuspendsUpdate = aSuspendUpdate;
                if (aSuspendUpdate)
                    fRootDataObj.UpdateManager.SuspendUpdate();
            }
        }

        public void EndGroupCmd()
        {
            if (fGroupCount == 0 || --fGroupCount > 0)
                return;
            if (fGroup.Commands.Count > 0)
                fUndoSteps.Add(fGroup);
            fGroup = null;
            if (fGroupSuspendsUpdate)
                fRootDataObj.UpdateManager.ResumeUpdate(true);
        }

        public bool Undo()
        {
            return Move(fUndoSteps, fRedoSteps, true);
        }

        public bool Redo()
        {
            return Move(fRedoSteps, fUndoSteps, false);
        }

        /// <summary>
        /// Undoes (the commands in reverse order) or redoes the last step of aFrom and moves it to
        /// aTo.
        /// </summary>
        private bool Move(List<CStep> aFrom, List<CStep> aTo, bool aUndo)
        {
            bool result = true;
            CStep step;
            do
            {
                if (aFrom.Count == 0)
                    return false;
                step = aFrom[aFrom.Count - 1];
                aFrom.RemoveAt(aFrom.Count - 1);
                for (int i = 0; i < step.Commands.Count; i++)
                {
                    if (aUndo)
                        result &= step.Commands[step.Commands.Count - 1 - i].UnExecute();
                    else
                        result &= step.Commands[i].ReExecute();
                }
                aTo.Add(step);
                fModified = true;
            }
            while (step.NoStop);
            return result;
        }

        /// <summary>
        /// Marks the data as modified after a change made outside the commands.
        /// </summary>
        public void SetModified_Exterenal()
        {
            fModified = true;
        }

        public void ClearAll()
        {
            fUndoSteps.Clear();
            fRedoSteps.Clear();
        }
    }
}
