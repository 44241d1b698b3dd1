using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using App.JointChecks;
using FW.DocumentOutputLib;
using RALDATIA.Eurocode;
using RALDATIA.Eurocode.Components;
using RALDATIA.Eurocode.JointCalc;
using RALDATIA.Library.Messages;
using static RALDATIA.Eurocode.EN1993_App;
using static RALDATIA.Eurocode.EN1993_1_1.NationalAnnexes;

namespace App.Start
{
    /// <summary>
    /// K or N gap/overlap joint of two braces on a chord (LatticeGirderJointCalc, EN 1993-1-8
    /// chapter 7). Input (SI units, angles in degrees): memberConfig, connectionType,
    /// nationalAnnex, chordSection, brace1, theta1, brace2, theta2, eccentricity, weld, weld2,
    /// optional plate (t_p, hp_or_bp, l_p, a_p) and stiffeners, and the load cases lc1, lc2 ...
    /// (the 16 values of SetLoadingValues, N_0_Ed ... M_op_4_Ed, V_0_Ed).
    /// </summary>
    public class LatticeKJob : CJob
    {
        public override string Name
        {
            get { return "latticek"; }
        }

        public override int Run(string[] aArgs, TextWriter aOut)
        {
            CInput input = CLatticeJob.Load(aArgs, Name);
            LatticeGirderJointCalc joint = new LatticeGirderJointCalc("latticek", "K joint", new CMessages());
            CLatticeJob.SetGeneral(joint, input);
            CSteelSection brace1 = CLatticeJob.Read<CSteelSection>(input, "brace1");
            CSteelSection brace2 = CLatticeJob.Read<CSteelSection>(input, "brace2");
            joint.SetBraces(brace1, null, CLatticeJob.Fy(brace1), CLatticeJob.Fu(brace1), CLatticeJob.Angle(input, "theta1"),
                brace2, null, CLatticeJob.Fy(brace2), CLatticeJob.Fu(brace2), CLatticeJob.Angle(input, "theta2"), input.GetDouble("eccentricity"));
            joint.SetStiffeners(input.GetBool("hasChordStiffener", false), input.GetBool("hasBraceStiffener", false));
            CLatticeJob.SetLoads(joint, input);
            int code = CLatticeJob.Calculate(joint, aOut);
            if (code == 0)
            {
                foreach (int lc in joint.LoadCaseSet.Keys)
                {
                    CLatticeJob.WriteUtilisation(aOut, lc, 1, joint.N_1_Ed(lc), joint.AxialForceByCase[lc]);
                    CLatticeJob.WriteUtilisation(aOut, lc, 2, joint.N_2_Ed(lc), joint.MomentByCase[lc]);
                }
            }
            return code;
        }
    }

    /// <summary>
    /// What the lattice girder jobs share: reading the input into the joints' own setters,
    /// running them in the order CCalc_Joint's drivers give and writing report and messages.
    /// A section or weld is given by its class and its constructor's arguments, e.g.
    /// "CCHS_Section(CHS 168.3x8, 0.1683, 0.008, 355e6, 490e6, S355)"; an array argument is a list
    /// in brackets, e.g. "[0.06 0.06]".
    /// </summary>
    internal static class CLatticeJob
    {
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
            Type type = open < 0 ? null : typeof(EN1993_App).GetNestedType(text.Substring(0, open).Trim());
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

        /// <summary>
        /// Joint configuration, chord (through the setter of its section's kind), plate when
        /// given, and welds.
        /// </summary>
        public static void SetGeneral(CCalc_LatticeGirderJoint aJoint, CInput aInput)
        {
            aJoint.SetJointConfiguration(aInput.GetEnum<CCalc_Joint.EMemberConfig>("memberConfig"), aInput.GetEnum<CCalc_Joint.EConnectionType>("connectionType", CCalc_Joint.EConnectionType.Plain), aInput.GetEnum<ENationalAnnex>("nationalAnnex"));
            CSteelSection chord = Read<CSteelSection>(aInput, "chordSection");
            if (chord is CRHS_Section)
                aJoint.SetRhsChord((CRHS_Section)chord, null);
            else if (chord is CCHS_Section)
                aJoint.SetChsChord((CCHS_Section)chord, null);
            else if (chord is CIH_Section)
                aJoint.SetIhChord((CIH_Section)chord, null);
            else if (chord is CUC_Section)
                aJoint.SetUcChord((CUC_Section)chord, null);
            else
                throw new CInputException("unreadable value 'chordSection': a CRHS_Section, CCHS_Section, CIH_Section or CUC_Section");
            if (aInput.Has("t_p"))
                aJoint.SetPlate(aInput.GetDouble("t_p"), aInput.GetDouble("hp_or_bp"), aInput.GetDouble("l_p"), aInput.GetDouble("f_y", double.NaN), aInput.GetDouble("f_u", double.NaN),
                    aInput.GetEnum<RALDATIA.Eurocode.EN1993_1_1.ESteelgradeFromEC3>("steelgrade", chord.Steelgrade), aInput.GetDouble("a_p", double.NaN));
            if (aInput.Has("phi"))
                aJoint.SetMultiplanar(Angle(aInput, "phi"));
            aJoint.SetWelds(Read<CWeld>(aInput, "weld"), aInput.Has("weld2") ? Read<CWeld>(aInput, "weld2") : null);
        }

        /// <summary>
        /// Load cases lc1, lc2 ... in the order of SetLoadingValues: N_0, M_ip_0, M_op_0, N_1,
        /// M_ip_1, M_op_1 ... M_op_4 (N, Nm), then V_0 (optional).
        /// </summary>
        public static void SetLoads(CCalc_LatticeGirderJoint aJoint, CInput aInput)
        {
            for (int lc = 1; lc == 1 || aInput.Has("lc" + lc); lc++)
            {
                double[] x = aInput.GetDoubles("lc" + lc);
                if (x.Length < 15)
                    throw new CInputException(string.Format("unreadable value 'lc{0}': 15 or 16 forces expected, {1} given", lc, x.Length));
                aJoint.SetLoadingValues("LC" + lc, lc - 1, x[0], x[1], x[2], x[3], x[4], x[5], x[6], x[7], x[8], x[9], x[10], x[11], x[12], x[13], x[14], x.Length > 15 ? x[15] : 0.0);
            }
        }

        /// <summary>
        /// Data check and preparation, then the load cases when the data holds no error; writes
        /// the messages and, after a calculation, the report. 1 when the data check failed.
        /// </summary>
        public static int Calculate(CCalc_Joint aJoint, TextWriter aOut)
        {
            CTextDocumentOutput report = new CTextDocumentOutput(aOut);
            aJoint.CalcDesignParameters();
            bool dataOk = !aJoint.Messages.HasMsgs(EMsgType.Error);
            if (dataOk)
            {
                aJoint.CalcDesignResistances();
                aJoint.Output(report, EOutputSection.All);
            }
            report.AddHeading("Messages");
            aJoint.Messages.Output(report, "");
            report.Flush();
            return dataOk ? 0 : 1;
        }

        public static void WriteUtilisation(TextWriter aOut, int aLc, int aBrace, double aN_Ed, double aN_Rd)
        {
            aOut.WriteLine(string.Format(CultureInfo.InvariantCulture, "LC{0} brace {1}: N_Ed = {2:0.#} kN, N_Rd = {3:0.#} kN, utilisation = {4:0.###}", aLc + 1, aBrace, aN_Ed / 1e3, aN_Rd / 1e3, Math.Abs(aN_Ed / aN_Rd)));
        }
    }
}
