using System;
using RALDATIA.Library.Language;

namespace RALDATIA.Library.Messages
{
    /// <summary>
    /// One message: its severity and sender, and a text that is translated
    /// and then formatted with the arguments ({0}, {1} ...).
    /// </summary>
    public class CMsg
    {
        /// <summary>
        /// A sender that only puts a text in front of the message.
        /// </summary>
        public class CMsgPreTxt
        {
            public CMsgPreTxt(string aText)
            {
                Text = aText;
            }

            public string Text { get; private set; }
        }

        public CMsg(EMsgType aMsgType, EDataMsgOrigin? aMsgOrigin, object aSender, string aMsg, params object[] aMsgArgs)
        {
            MsgType = aMsgType;
            Sender = aSender;
            Msg = aMsg;
            MsgArgs = aMsgArgs ?? new object[0];
        }

        public EMsgType MsgType { get; private set; }
        public object Sender { get; private set; }
        public string Msg { get; set; }
        public object[] MsgArgs { get; set; }
        public bool IsRelevantForDesign { get; set; }

        /// <summary>
        /// The translated, formatted text, behind the sender's caption or pre-text when the sender
        /// is a string or a CMsgPreTxt.
        /// </summary>
        public string GetText(CLng.EDest aDest)
        {
            string text = CLng.TranslateString(aDest, Msg ?? "");
            if (MsgArgs.Length > 0)
                text = string.Format(text, MsgArgs);
            string pre = Sender is CMsgPreTxt ? ((CMsgPreTxt)Sender).Text : Sender as string;
            return string.IsNullOrEmpty(pre) ? text : pre + ": " + text;
        }

        public override string ToString()
        {
            return GetText(CLng.EDest.Output);
        }
    }

    public class CException : Exception
    {
        public CException(string aMsg, params object[] aMsgArgs)
            : this(new CMsg(EMsgType.Error, null, null, aMsg, aMsgArgs))
        { }

        public CException(CMsg aMsg)
            : base(aMsg.ToString())
        {
        }
    }
}
