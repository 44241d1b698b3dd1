namespace RALDATIA.Library.Messages
{
    /// <summary>
    /// Hidden string table (A.Str): each member holds its own name as placeholder; the resource
    /// names among them name the embedded resources.
    /// </summary>
    public static class InfoMsgs
    {
        public const string _undo_cAddSubFromDataObjCmd = "_undo_cAddSubFromDataObjCmd";
        public const string _undo_cDeleteSubCmd = "_undo_cDeleteSubCmd";
        public const string _undo_cSetSelectCmd = "_undo_cSetSelectCmd";
        public const string _undo_cChangeNameCmd = "_undo_cChangeNameCmd";
        public const string _undo_cCloneToCmd = "_undo_cCloneToCmd";
        public const string _undo_cSetDataCmd = "_undo_cSetDataCmd";
        public const string _res_Resources = "_res_Resources";
        public const string _myres_FolderClosed_Img_16x16 = "_myres_FolderClosed_Img_16x16";
        public const string _myres_FolderOpen_Img_16x16 = "_myres_FolderOpen_Img_16x16";
    }
}
