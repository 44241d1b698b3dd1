using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using FW.DocumentOutputLib;
using RALDATIA.Eurocode;
using RALDATIA.Eurocode.Components;
using RALDATIA.Eurocode.JointCalc;
using RALDATIA.Library.Messages;
using static RALDATIA.Eurocode.EN1993_App;
using static RALDATIA.Eurocode.EN1993_1_1;

namespace App.Start
{
    /// <summary>
    /// What the jobs share: the input file, sections and welds read into the program's own
    /// classes, and a check run in the order CCalc_Joint's drivers give. A section or weld is
    /// given by its class and its constructor's arguments, e.g.
    /// "CCHS_Section(CHS 168.3x8, 0.1683, 0.008, 355e6, 490e6, S355)"; an array argument is a list
    /// in brackets, e.g. "[0.06 0.06]".
    /// </summary>
    internal static class CJobHelper
    {
        /// <summary>The input file named by the job's first argument.</summary>
        public static CInput Load(string[] aArgs, string aJob)
        {
            if (aArgs.Length == 0)
                throw new CInputException(aJob + ": input file missing");
            return CInput.Load(aArgs[0]);
        }

        public static T Read<T>(CInput aInput, string aName) where T : class
        {
            string text = aInput.GetString(aName);
            int open = text.IndexOf('(');
            string name = open < 0 ? null : text.Substring(0, open).Trim();
            Type type = open < 0 ? null : typeof(EN1993_App).GetNestedType(name) ?? typeof(EN1994_App).GetNestedType(name);
            if (type == null || !typeof(T).IsAssignableFrom(type) || !text.EndsWith(")"))
                throw new CInputException(string.Format("unreadable value '{0}' = '{1}': expected {2}(arguments)", aName, text, typeof(T).Name));
            List<string> args = Split(text.Substring(open + 1, text.Length - open - 2));
            foreach (ConstructorInfo ctor in type.GetConstructors())
            {
                ParameterInfo[] pars = ctor.GetParameters();
                if (args.Count > pars.Length || args.Count < pars.Count(p => !p.HasDefaultValue))
                    continue;
                try
                {
                    object[] values = pars.Select((p, i) => i < args.Count ? Convert(args[i], p.ParameterType) : p.DefaultValue).ToArray();
                    return (T)ctor.Invoke(values);
                }
                catch (FormatException)
                {
                }
            }
            throw new CInputException(string.Format("unreadable value '{0}' = '{1}': no constructor of {2} takes these arguments", aName, text, type.Name));
        }

        private static List<string> Split(string aArgs)
        {
            List<string> parts = new List<string>();
            int depth = 0, start = 0;
            for (int i = 0; i <= aArgs.Length; i++)
            {
                if (i == aArgs.Length || (aArgs[i] == ',' && depth == 0))
                {
                    parts.Add(aArgs.Substring(start, i - start).Trim());
                    start = i + 1;
                }
                else if (aArgs[i] == '[')
                    depth++;
                else if (aArgs[i] == ']')
                    depth--;
            }
            return parts;
        }

        private static object Convert(string aText, Type aType)
        {
            if (aType == typeof(string))
                return aText;
            if (aType.IsEnum)
            {
                if (!Enum.GetNames(aType).Contains(aText))
                    throw new FormatException();
                return Enum.Parse(aType, aText);
            }
            if (aType.IsArray)
            {
                string[] items = aText.Trim('[', ']').Split(new[] { ' ', ';' }, StringSplitOptions.RemoveEmptyEntries);
                Array array = Array.CreateInstance(aType.GetElementType(), items.Length);
                for (int i = 0; i < items.Length; i++)
                    array.SetValue(Convert(items[i], aType.GetElementType()), i);
                return array;
            }
            if (aType == typeof(bool))
                return bool.Parse(aText);
            return System.Convert.ChangeType(aText, aType, CultureInfo.InvariantCulture);
        }

        public static double Fy(CSteelSection aSection)
        {
            CIH_Section ih = aSection as CIH_Section;
            return ih != null ? ih.f_y_f : (double)aSection.GetType().GetProperty("f_y").GetValue(aSection, null);
        }

        public static double Fu(CSteelSection aSection)
        {
            CIH_Section ih = aSection as CIH_Section;
            return ih != null ? ih.f_u_f : (double)aSection.GetType().GetProperty("f_u").GetValue(aSection, null);
        }

        /// <summary>An angle given in degrees, in radians.</summary>
        public static double Angle(CInput aInput, string aName)
        {
            return aInput.GetDouble(aName) * Math.PI / 180.0;
        }

        /// <summary>A rolled I or H section: NAME, NAME.b, .h, .t_w, .t_f, .r, .f_y, .f_u, .grade.</summary>
        public static CIH_Section Section(CInput aInput, string aName)
        {
            double f_y = aInput.GetDouble(aName + ".f_y"), f_u = aInput.GetDouble(aName + ".f_u");
            return new CIH_Section(aInput.GetString(aName), aInput.GetDouble(aName + ".b"), aInput.GetDouble(aName + ".h"),
                aInput.GetDouble(aName + ".t_w"), aInput.GetDouble(aName + ".t_f"), aInput.GetDouble(aName + ".r"), f_y, f_u, f_y, f_u,
                aInput.GetEnum<ESteelgradeFromEC3>(aName + ".grade"), false);
        }

        /// <summary>
        /// Data check and preparation, then the load cases when the data holds no error. 1 when the
        /// data check failed, 3 when the calculation reported errors, else 0.
        /// </summary>
        public static int Run(CCalc_Joint aJoint)
        {
            aJoint.CalcDesignParameters();
            if (aJoint.Messages.HasMsgs(EMsgType.Error))
                return 1;
            return aJoint.CalcDesignResistances() ? 0 : 3;
        }

        /// <summary>
        /// Runs the check (Run) and writes the messages and, after a calculation, the report; the
        /// exit code is Run's.
        /// </summary>
        public static int Calculate(CCalc_Joint aJoint, TextWriter aOut)
        {
            CTextDocumentOutput report = new CTextDocumentOutput(aOut);
            int code = Run(aJoint);
            if (code != 1)
                aJoint.Output(report, EOutputSection.All);
            report.AddHeading("Messages");
            aJoint.Messages.Output(report, "");
            report.Flush();
            return code;
        }
    }
}
