/*
 * Keeps the check messages of one data object under string ids and reports which of them changed
 * during a check. A check brackets its SetMsg and ResetMsg calls with StartUpdate and EndUpdate:
 * StartUpdate clears the used flags, each call marks its id used, and EndUpdate drops ids left
 * untouched or reset, so messages not raised again disappear. RelevantMsgType rolls up severity
 * over the object, its sub-objects and the objects it references. CheckRefProp turns the state of
 * a reference property into messages, and CDataMsg adds the affected properties to a message.
 */
using System;
using System.Collections.Generic;
using RALDATIA.Library.DataObj;
using FW.DocumentOutputLib;
using RALDATIA.Library.Helper;
using RALDATIA.Library.Language;
using RALDATIA.Library.Messages;

namespace RALDATIA.Library.Messages {
  [LanguageClassAttribute]
  public class CDataMessages {
    protected CDataObj fDataObj;
    /// <summary>
    /// fMsgIds, fMsgs and fUsed are parallel lists with matching indexes, all created on the first
    /// SetMsg; while fMsgIds is null there are no messages. A null fMsgs entry is an id reset
    /// during the current update.
    /// </summary>
    protected List<string> fMsgIds;
    protected List<CDataMsg> fMsgs;
    protected List<bool> fUsed;
    /// <summary>
    /// List of all Messages that have been added, changed or deleted during 'SetMsg' and 'ResetMsg' commands in the methode 'CheckData'. 
    /// This list is cleared at the beginning and prepared at the end of each 'CheckData' methode. 
    /// </summary>
    protected List<CDataMsg> fModifieds;
    /// <summary>
    /// Index of the last id set or reset in the current update; new ids are inserted just after it,
    /// so their position follows the call order. Example: with [A,B], after StartUpdate, SetMsg(A)
    /// sets it to 0, and a new SetMsg(C) then gives [A,C,B].
    /// </summary>
    protected int fUpdateIndex = -1;

    #region Strings
    [LanguageInitMethodAttribute]
    static private void LoadStrings(CLanguage aLanguage) {
      // Registers the texts for the keys used by CheckRefProp.
      aLanguage.AddTransStr("MSG_CDATAMESSAGES_NO_PROP_SET", "Es liegt ein ungültiger Verweis auf ein Objekt vom Typ '{0}' vor.");
      aLanguage.AddTransStr("MSG_CDATAMESSAGES_INVALID_REF_PROP", "Es liegt ein ungültiger Verweis auf ein Objekt vom Typ '{0}' vor.");
      aLanguage.AddTransStr("MSG_CDATAMESSAGES_CONTAINED_CHECK", "Es liegt ein ungültiger Verweis auf ein Objekt vom Typ '{0}' vor.");
      aLanguage.AddTransStr("MSG_CDATAMESSAGES_CHECK_PROP_IS_MAND_MSG", "Der Eigenschaft '{0}' ist kein gültiges Objekt zugewiesen. Die Eigenschaft ist ein Pflichtfeld.");
      aLanguage.AddTransStr("MSG_CDATAMESSAGES_CHECK_PROP_IS_MAND_ITEM_MSG", "Der Listenelement '{0}' ist kein gültiges Objekt zugewiesen. Die Eigenschaft ist ein Pflichtfeld.");
    }
    #endregion

    public CDataMessages(CDataObj aDataObj) {
      fDataObj = aDataObj;
    }

    public List<CDataMsg>Modifieds { get { return fModifieds; } }

    protected bool fIsRelevantMsgTypeSet = false;
    protected EMsgType fRelevantMsgType;
    /// <summary>
    /// Highest severity among the object's own messages, its sub-objects and the objects held in
    /// its reference properties, computed recursively; it stops early at error since nothing ranks
    /// above it.
    /// </summary>
    public EMsgType RelevantMsgType {
      get {
        if (fIsRelevantMsgTypeSet) return fRelevantMsgType;
        //If there are some messages then find the relevant message...
        fRelevantMsgType = EMsgType.none;
        if (fMsgIds != null) {
          for (int i = 0; i < fMsgs.Count; i++) {
            if (fMsgs[i] != null) {
              fRelevantMsgType = CombineMsgType(fRelevantMsgType, fMsgs[i].MsgType);
              if (fRelevantMsgType == EMsgType.error) return fRelevantMsgType;
            }
          }
        }

        int nMax = fDataObj.nSubObj;
        for (int o = 0; o < nMax; o++) {
          fRelevantMsgType = CombineMsgType(fRelevantMsgType, fDataObj.SubObj(o).DataMsgs.RelevantMsgType);
          if (fRelevantMsgType == EMsgType.error) return fRelevantMsgType;
        }

        int nMax2 = fDataObj.nSubProp;
        for (int p = 0; p < nMax2; p++) {
          IRefProp tempProp = fDataObj.GetSubProp(p) as IRefProp;
          if (tempProp != null) {
            CDataObj tempDataObj = tempProp.ValueAsDataObj;
            if (tempDataObj != null) {
              fRelevantMsgType = CombineMsgType(fRelevantMsgType, tempDataObj.DataMsgs.RelevantMsgType);
              if (fRelevantMsgType == EMsgType.error) return fRelevantMsgType;
            }
          }
        }
        return fRelevantMsgType;
      }
    }

    /// <summary>
    /// Ranks none &lt; info &lt; warning &lt; error and returns the higher one; for example,
    /// (warning, info) gives warning. A first value outside the first three ranks is returned as
    /// is.
    /// </summary>
    protected EMsgType CombineMsgType(EMsgType MsgType_1, EMsgType MsgType_2) {
      if (MsgType_1 == EMsgType.none) return MsgType_2;
      if (MsgType_1 == EMsgType.info) { if (MsgType_2 != EMsgType.none) return MsgType_2; else return MsgType_1; }
      if (MsgType_1 == EMsgType.warning) { if (MsgType_2 != EMsgType.none && MsgType_2 != EMsgType.info) return MsgType_2; else return MsgType_1; }
      return MsgType_1;
    }

    /// <summary>
    /// Does nothing until the first SetMsg has created the lists.
    /// </summary>
    public void StartUpdate() {
      fIsRelevantMsgTypeSet = false;
      if (fMsgIds != null) {
        for (int i = 0; i < fUsed.Count; i++)
          fUsed[i] = false;
        fUpdateIndex = -1;
        fModifieds.Clear();
      }
    }
    public void EndUpdate() {
      if (fMsgIds != null) {
        // Walks backwards so removals keep the remaining indexes valid. Entries not touched since
        // StartUpdate are dropped and recorded as modified; reset (null) entries are dropped
        // without a second record, since ResetMsg already recorded them.
        for (int i = fUsed.Count - 1; i >= 0; i--) {
          if (!fUsed[i] || fMsgs[i] == null) {
            if (fMsgs[i] != null)
              fModifieds.Add(fMsgs[i]);
            fMsgIds.RemoveAt(i);
            fMsgs.RemoveAt(i);
            fUsed.RemoveAt(i);
          }
        }
      }
    }

    public void SetMsg(string aMsgId, CDataMsg aMsg) {
      if (fMsgIds == null) {
        fMsgIds = new List<string>();
        fMsgs = new List<CDataMsg>();
        fUsed = new List<bool>();
        fUpdateIndex = -1;
        fModifieds = new List<CDataMsg>();
      }
      int tempInd = fMsgIds.IndexOf(aMsgId);
      if (tempInd == -1) {
        if (aMsg != null)
          fModifieds.Add(aMsg);
        // A new id is stored after the last touched one and becomes the new insertion point.
        fMsgIds.Insert(fUpdateIndex + 1, aMsgId);
        fMsgs.Insert(fUpdateIndex + 1, aMsg);
        fUsed.Insert(fUpdateIndex + 1, true);
        fUpdateIndex++;
      } else {
        // A reset entry that gets a message again takes the new instance and is recorded.
        if (fMsgs[tempInd] == null && aMsg != null) {
          fModifieds.Add(aMsg);
          fMsgs[tempInd] = aMsg;
        } else if (fMsgs[tempInd] != null && aMsg != null) {
          if (!CNetHelper.IsEqualArray(fMsgs[tempInd].AffectedProps, aMsg.AffectedProps)) fMsgs[tempInd].AffectedProps = aMsg.AffectedProps;
          if (fMsgs[tempInd].Msg != aMsg.Msg) fMsgs[tempInd].Msg = aMsg.Msg;
          if (!CNetHelper.IsEqualArray(fMsgs[tempInd].MsgArgs, aMsg.MsgArgs)) fMsgs[tempInd].MsgArgs = aMsg.MsgArgs;
        }
        // Passing null for an id that holds a message leaves the message in place; only the used
        // flag and the insertion point change.
        fUsed[tempInd] = true;
        fUpdateIndex = tempInd;
      }
    }

    /// <summary>
    /// Unknown ids are ignored. A known id is nulled and marked used, so EndUpdate removes it, and
    /// its old message is recorded as modified.
    /// </summary>
    public void ResetMsg(string aMsgId) {
      if (fMsgIds != null) {
        int tempInd = fMsgIds.IndexOf(aMsgId);
        if (tempInd != -1) {
          if (fMsgs[tempInd] != null) {
            fModifieds.Add(fMsgs[tempInd]);
            fMsgs[tempInd] = null;
          }
          fUsed[tempInd] = true;
          fUpdateIndex = tempInd;
        }
      }
    }

    /// <summary>
    /// Adds the non-null messages in list order to aMsgs, or to a new collection when aMsgs is
    /// null, and returns it.
    /// </summary>
    public CMessages GetMsgs(CMessages aMsgs) {
      if (aMsgs == null) aMsgs = new CMessages();
      if (fMsgIds != null) {
        for (int i = 0; i < fMsgs.Count; i++) {
          if (fMsgs[i] != null) { CMsg tempMsg = aMsgs.AddMsg(fMsgs[i]); }
        }
      }
      return aMsgs;
    }

    public CMessages GetMsgs(CDataProp aReceiverProp, CMessages aMsgs) {
      if (aMsgs == null) aMsgs = new CMessages();
      if (fMsgIds != null) {
        for (int i = 0; i < fMsgs.Count; i++) {
          if (fMsgs[i] != null) {
            // With a receiver, only messages whose AffectedProps contain that property are added;
            // a null receiver keeps all of them.
            if (aReceiverProp != null && Array.IndexOf(fMsgs[i].AffectedProps, aReceiverProp) == -1) continue;
            CMsg tempMsg = aMsgs.AddMsg(fMsgs[i]);
          }
        }
      }
      return aMsgs;
    }

    /// <summary>
    /// Looks only at this object's own messages, unlike RelevantMsgType.
    /// </summary>
    public bool HasMsgs() {
      if (fMsgIds != null) {
        for (int i = 0; i < fMsgs.Count; i++) {
          if (fMsgs[i] != null) return true;
        }
      }
      return false;
    }
    #region HasMsgs(EMsgType aMsgType)
    public bool HasMsgs(EMsgType aMsgType) {
      if (fMsgIds != null) {
        for (int i = 0; i < fMsgs.Count; i++) {
          if (fMsgs[i] != null && fMsgs[i].MsgType == aMsgType) return true;
        }
      }
      return false;
    }
    #endregion

    /// <summary>
    /// Runs three stages, each only while the earlier ones passed. No value gives an error under
    /// aMsgId + "_none". A failing filter gives aMsgId + "_invalid". A target with messages gives
    /// aMsgId + "_check". Returns true only if no message was set; ids not set again here disappear
    /// at EndUpdate.
    /// </summary>
    public bool CheckRefProp(string aMsgId, CDataObj aSender, IRefProp aRefProp, CDataFilter aFilter, EDataMsgOrigin aMsgOrigin, bool isRelevantForDesign = false) {
      bool tempResult = true;
      if (aRefProp.ValueAsDataObj == null) {
        SetMsg(aMsgId + "_none", new CDataMsg(EMsgType.error, aMsgOrigin, aSender.Caption, new CDataProp[] { aRefProp as CDataProp }, "MSG_CDATAMESSAGES_NO_PROP_SET", aRefProp.TransTypeName) { IsRelevantForDesign = isRelevantForDesign });
        tempResult = false;
      }
      if (tempResult && aFilter != null) {
        if (!aFilter.Check(aRefProp.ValueAsDataObj)) {
          CMsg tempMsg = aFilter.GetFailMessage(aRefProp.ValueAsDataObj);
          // With a filter message, the result is a warning with the filter's text; otherwise it is
          // an error with the generic text.
          if (tempMsg != null)
            SetMsg(aMsgId + "_invalid", new CDataMsg(EMsgType.warning, aMsgOrigin, aSender.Caption, new CDataProp[] { aRefProp as CDataProp }, tempMsg.Msg, tempMsg.MsgArgs) { IsRelevantForDesign = isRelevantForDesign });
          else {
            string tempTypeName = aRefProp.ValueAsDataObj.RootDataObj.DataObjManager.GetTransTypeNameFromType(aRefProp.ValueAsDataObj.GetType());
            SetMsg(aMsgId + "_invalid", new CDataMsg(EMsgType.error, aMsgOrigin, aSender.Caption, new CDataProp[] { aRefProp as CDataProp }, "MSG_CDATAMESSAGES_INVALID_REF_PROP", aRefProp.ValueTransTypeName) { IsRelevantForDesign = isRelevantForDesign });
          }
          tempResult = false;
        }
      }
      if (tempResult && aRefProp.ValueAsDataObj != null) {
        // A modified target is checked first so its severity is current.
        if (aRefProp.ValueAsDataObj.DataModified) aRefProp.ValueAsDataObj.CheckData(false);
        if (aRefProp.ValueAsDataObj.DataMsgs.RelevantMsgType != EMsgType.none) {
          string tempTypeName = aRefProp.ValueAsDataObj.RootDataObj.DataObjManager.GetTransTypeNameFromType(aRefProp.ValueAsDataObj.GetType());
          string tempMsgName;
          if (aRefProp.ValueAsDataObj.DataMsgs.RelevantMsgType == EMsgType.info) tempMsgName = "MSG_CDATAMESSAGES_CONTAINED_CHECK";
          else if (aRefProp.ValueAsDataObj.DataMsgs.RelevantMsgType == EMsgType.warning) tempMsgName = "MSG_CDATAMESSAGES_CONTAINED_CHECK";
          else tempMsgName = "MSG_CDATAMESSAGES_CHECK_PROP_IS_MAND_MSG";
          // The message takes the target's severity; info and warning use the same text key, and
          // error uses the mandatory-property text.
          SetMsg(aMsgId + "_check", new CDataMsg(aRefProp.ValueAsDataObj.DataMsgs.RelevantMsgType, aMsgOrigin, aSender.Caption, new CDataProp[] { aRefProp as CDataProp }, tempMsgName, tempTypeName) { IsRelevantForDesign = isRelevantForDesign });
          tempResult = false;
        }
      }
      return tempResult;
    }

    /// <summary>
    /// Writes all of this object's own messages to the output under the given group id.
    /// </summary>
    public void Output(IDocumentOutput aOutput, string aGroupId) { GetMsgs(null).Output(aOutput, aGroupId); }
  }

  public class CDataMsg : CMsg {
    public CDataProp[] AffectedProps;
    public string SpecialToolTip = "";
    /// <summary>
    /// A null affected-property list becomes an empty array, so Array.IndexOf in GetMsgs always
    /// receives an array.
    /// </summary>
    public CDataMsg(EMsgType aMsgType, EDataMsgOrigin aMsgOrigin, object aSender, CDataProp[] aAffectedProps, string aMsg, params object[] aMsgArgs) : base(aMsgType, aMsgOrigin, aSender, aMsg, aMsgArgs) { AffectedProps = aAffectedProps == null ? new CDataProp[0] : aAffectedProps; }
  }
}
