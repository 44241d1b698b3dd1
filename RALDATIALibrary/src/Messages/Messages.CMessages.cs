using System;
using System.Collections.Generic;
using System.Linq;
using FW.DocumentOutputLib;
using RALDATIA.Library.Language;

namespace RALDATIA.Library.Messages
{
    /// <summary>
    /// A list of messages, in the order they were added. Every change raises MsgsChanged unless
    /// the caller asks for no notification.
    /// </summary>
    public class CMessages
    {
        public class CMsgsChangedEventArgs : EventArgs
        {
        }

        private List<CMsg> fMsgs = new List<CMsg>();

        public event EventHandler<CMsgsChangedEventArgs> MsgsChanged;

        /// <summary>
        /// Where the message texts are shown; passed on to the texts of results.
        /// </summary>
        public CLng.EDest Destination
        {
            get
            {
                return CLng.EDest.Output;
            }
        }

        public CMsg AddMsg(CMsg aMsg)
        {
            return AddMsg(aMsg, true);
        }

        public CMsg AddMsg(CMsg aMsg, bool aNotify)
        {
            fMsgs.Add(aMsg);
            Changed(aNotify);
            return aMsg;
        }

        /// <summary>
        /// Replaces the last message (a progress line, for example); adds it when the list is empty.
        /// </summary>
        public void ReplaceLastMsg(CMsg aMsg, bool aNotify)
        {
            if (fMsgs.Count > 0)
                fMsgs[fMsgs.Count - 1] = aMsg;
            else
                fMsgs.Add(aMsg);
            Changed(aNotify);
        }

        public void ClearMsgs()
        {
            ClearMsgs(true);
        }

        public void ClearMsgs(bool aNotify)
        {
            fMsgs.Clear();
            Changed(aNotify);
        }

        public bool HasMsgs()
        {
            return fMsgs.Count > 0;
        }

        public bool HasMsgs(EMsgType aMsgType)
        {
            return nMsgs(aMsgType) > 0;
        }

        public int nMsgs(EMsgType aMsgType)
        {
            return fMsgs.Count(m => m.MsgType == aMsgType);
        }

        public IEnumerable<CMsg> GetMsgList()
        {
            return fMsgs.ToArray();
        }

        /// <summary>
        /// Adds all messages to aMsgs and returns it.
        /// </summary>
        public CMessages GetMsgs(CMessages aMsgs)
        {
            foreach (CMsg msg in fMsgs.ToArray())
                aMsgs.AddMsg(msg);
            return aMsgs;
        }

        /// <summary>
        /// Writes one line per message, its severity in front, under the given group.
        /// </summary>
        public void Output(IDocumentOutput aOutput, string aGroupId)
        {
            aOutput.SetGroupId(aGroupId);
            foreach (CMsg msg in fMsgs)
            {
                string type = msg.MsgType == EMsgType.error ? "Error" : msg.MsgType == EMsgType.warning ? "Warning" : msg.MsgType == EMsgType.info ? "Information" : "";
                string text = msg.GetText(Destination);
                aOutput.AddText(type == "" ? text : CLng.TranslateString(Destination, type) + ": " + text);
            }
        }

        private void Changed(bool aNotify)
        {
            if (aNotify && MsgsChanged != null)
                MsgsChanged(this, new CMsgsChangedEventArgs());
        }
    }
}
