using System;
using System.IO;
using RALDATIA.Library.BaseApplication;
using RALDATIA.Library.Database;
using RALDATIA.Library.DataObj;
using FW.DocumentOutputLib;

namespace App.Start.Jobs
{
    /// <summary>
    /// CAppInfo's batch conversion of formats: reads a data-object tree (XML, plain or in the
    /// program's encrypted format) and writes it in the program's format.
    /// </summary>
    public class ConvertJob : CJob
    {
        public override string Name
        {
            get { return "convert"; }
        }

        public override string Usage
        {
            get { return "convert IN OUT"; }
        }

        /// <summary>
        /// The program's data-object types: the root holds material folders, a folder holds the
        /// materials.
        /// </summary>
        public static CDataObjManager CreateDataObjManager()
        {
            CDataObjManager manager = new CDataObjManager();
            manager.RegisterType("CSteel", typeof(CSteel));
            manager.RegisterType("CConcrete", typeof(CConcrete));
            manager.RegisterType("CRebarSteel", typeof(CRebarSteel));
            manager.RegisterType("CMaterials", typeof(CMaterials), new[] { typeof(CSteel), typeof(CConcrete), typeof(CRebarSteel) });
            manager.RegisterType("CRootDataObj", typeof(CRootDataObj), new[] { typeof(CMaterials) });
            return manager;
        }

        public override int Run(string[] aArgs, TextWriter aOut)
        {
            if (aArgs.Length != 2)
                throw new CInputException("usage: App.exe " + Usage);
            CAppInfo.SetStartMode(CAppInfo.EStartMode.Batch);
            CRootDataObj root = new CRootDataObj("", EDataObjFlags.None, CreateDataObjManager());
            if (!root.ReadFromFile(aArgs[0]))
                throw new CInputException("Input file not found: " + aArgs[0]);
            root.WriteToFile(aArgs[1]);
            aOut.WriteLine("{0} -> {1}: {2} objects", aArgs[0], aArgs[1], root.GetSubTreeFlat(null, null, false).Count - 1);
            if (root.LogMessages.HasMsgs())
            {
                CTextDocumentOutput report = new CTextDocumentOutput(aOut);
                root.LogMessages.Output(report, "Messages");
                report.Flush();
            }
            return 0;
        }
    }
}
