// Stand-in for the PDF viewer ActiveX control's interop assembly (PDFXCviewAxLib), a Windows host
// program that is not rebuilt here. It declares only the members the AxHost wrappers in
// AxPDFXCviewAxLib call, so that part compiles; no class implements them, so the wrappers'
// cast in AttachInterfaces fails quietly and every call throws InvalidActiveXStateException, as
// the wrappers do when the control is missing.
using System.Runtime.InteropServices;

namespace PDFXCviewAxLib
{
    public interface IPDFXCview2
    {
        [DispId(30)] string Src { get; set; }
        [DispId(31)] string SettingsURL { get; set; }
        [DispId(32)] bool ReadOnly { get; set; }
        [DispId(33)] bool AllowAccelerators { get; set; }
        [DispId(34)] bool LockedView { get; set; }

        void DoVerb(string objectName, string operationName, object dataIn, out object dataOut, int flags);
        void GetTextFromResult(int result, out string text);
        void GetDocumentFromName(string name, out int iD, out int eaten);
        void GetViewObjectFromName(string name, out int type, out int iD, out string properName, out int eaten);
        void OpenDocument(string sourceFileName, string openPassword, out int iD, int flags);
        void CloseDocument(int iD, int flags);
        void PrintDocument(int iD, int flags);
        void ExportDocument(int iD, int flags);
        void FlushDocument(int iD, int flags);
        void SaveDocument(int iD, string destFileName, int saveMode, int flags);
        void ActivateDocument(int iD, int flags);
        void GetActiveDocument(out int iD);
        void GetDocumentsCount(out int count);
        void GetDocumentID(int index, out int iD);
        void GetDocumentIndex(int iD, out int index);
        void CloseAllDocuments(int flags);
        void ApplyAllCachedChanges();
        void DiscardAllCachedChanges();
        void RunJavaScript(string script, out string result, int iD, int flags);
        void DoDocumentVerb(int iD, string objectName, string operationName, object dataIn, out object dataOut, int flags);
        void GetProperty(string name, out object dataOut, int flags);
        void SetProperty(string name, object dataIn, int flags);
        void GetDocumentProperty(int iD, string name, out object dataOut, int flags);
        void SetDocumentProperty(int iD, string name, object dataIn, int flags);
        void SetDevInfo(string key, string code);
        void GetVersionInfo(out string clientVersion, out string serverVersion);
        void LoadSettings(object dataIn);
        void SaveSettings(ref object dataInOut);
        object get_Property(string name, int flags);
        void set_Property(string name, int flags, object dataOut);
    }

    public interface IPDFXCpreview
    {
        [DispId(1)] string Src { get; set; }
        [DispId(2)] string SettingsURL { get; set; }
        [DispId(3)] bool ReadOnly { get; set; }
        [DispId(4)] bool AllowAccelerators { get; set; }
        [DispId(5)] bool LockedView { get; set; }

        void Print(bool fSilent);
    }

    public interface _IPDFXCviewEvents
    {
        void OnEvent(int type, string name, object dataIn, out object dataOut, int flags);
    }
}
