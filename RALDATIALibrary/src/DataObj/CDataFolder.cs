/*
 * Represents a folder node in the data object tree whose children are other data objects. A
 * sub-name gets the translation key "BO.SubName." plus the name when the preferred language can
 * translate that key, and an empty string otherwise. Clear deletes every child as one grouped
 * command through the root's command manager. The generic subclass adds typed access: an index
 * that returns null when out of range, a count, and a membership test.
 */
using System;
using System.Drawing;
using RALDATIA.DataLib;
using RALDATIA.Library;
using RALDATIA.Library.DataObj;
using RALDATIA.Library.DataObj.Commands;
using RALDATIA.Library.Language;
using RALDATIA.DataLib.Properties;


namespace RALDATIA.Library.DataObj
{
    [LanguageClassAttribute]
    public class CDataFolder : CDataObj
    {
        public static Image FolderOpen = Resources.FolderOpen_Img_16x16;
        public static Image FolderClosed = Resources.FolderClosed_Img_16x16;
        public CDataFolder( string aName, string aCaption, CDataObj aParent, int aIndex, EDataObjFlags aFlags)
            : base( aName, aCaption, aParent, aIndex, aFlags)
        {

        }
        public override string GetSubTransName(string aValidSubName, Type aType)
        {
            if(CLng.CanTransStr(CLng.EDest.Preferred, "BO.SubName." + aValidSubName)) return "BO.SubName." + aValidSubName;
            return "";
        }
        public void Clear()
        {
            RootDataObj.CommandManager.StartGroupCmd("TXT_CMD_DeleteSubList", true );
            // Walks from the last index down, so if each delete removes its child from the list,
            // the indices still to be visited stay valid.
            for (int i = nSubObj - 1; i >= 0; i--)
            {
                bool lOk = new CDeleteSubCmd(SubObj(i)).Execute();
            }
            RootDataObj.CommandManager.EndGroupCmd();
        }
    }
    public class CDataFolder<T> : CDataFolder where T:CDataObj
    {
        public CDataFolder(string aName, string aCaption, CDataObj aParent, int aIndex, EDataObjFlags aFlags)
            : base( aName, aCaption, aParent, aIndex, aFlags)
        {
        }
        public T this[int aIndex]
        {
            // With Count 3, indexes 3 and -1 both give null, and a child that is not a T also
            // gives null because of the as cast.
            get { return aIndex < 0 || aIndex > this.Count-1 ? null : SubObj(aIndex) as T; }
        }
        public int Count { get { return nSubObj; } }
        public bool Contains( T aDataObj )
        {
            return !(GetSubObjIndexOf(aDataObj) == -1);
        }


    }
}
