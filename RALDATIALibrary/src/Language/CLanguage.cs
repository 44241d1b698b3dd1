using System;
using System.Collections.Generic;
using System.Reflection;

namespace RALDATIA.Library.Language
{
    /// <summary>
    /// Marks a class or enum whose texts take part in translation; the prefix names its keys.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Enum, AllowMultiple = true, Inherited = false)]
    public sealed class LanguageClassAttribute : Attribute
    {
        public LanguageClassAttribute()
        {
        }

        public LanguageClassAttribute(string aPrefix)
        {
        }
    }

    /// <summary>
    /// Marks a static method X(CLanguage) that registers the translations of its class.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = false)]
    public sealed class LanguageInitMethodAttribute : Attribute
    {
    }

    /// <summary>
    /// The translations of one language: the source text (the key) and its translation.
    /// </summary>
    public class CLanguage
    {
        private Dictionary<string, string> fTransStrs = new Dictionary<string, string>();

        /// <summary>
        /// A key given again replaces the earlier translation.
        /// </summary>
        public void AddTransStr(string aId, string aTranslation)
        {
            fTransStrs[aId] = aTranslation;
        }

        public bool HasTransStr(string aId)
        {
            return aId != null && fTransStrs.ContainsKey(aId);
        }

        public string GetTransStr(string aId)
        {
            string translation;
            return aId != null && fTransStrs.TryGetValue(aId, out translation) ? translation : aId;
        }

        /// <summary>
        /// Runs every [LanguageInitMethod] of the assembly on this language.
        /// </summary>
        public void Init(Assembly aAssembly)
        {
            if (aAssembly.IsDynamic)
                return;
            Type[] types;
            try
            {
                types = aAssembly.GetTypes();
            }
            catch (ReflectionTypeLoadException e)
            {
                types = e.Types;
            }
            foreach (Type type in types)
            {
                if (type == null)
                    continue;
                foreach (MethodInfo method in type.GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (method.IsDefined(typeof(LanguageInitMethodAttribute), false))
                        method.Invoke(null, new object[] { this });
            }
        }
    }

    /// <summary>
    /// Translates texts through the current language; a text without a translation stays as it is.
    /// </summary>
    public static class CLng
    {
        public enum EDest
        {
            Output, DoselProtocol, SCREEN, GUI, Text, Document, Prog, ELang, OutputDoc, e101, Screen, Default, ProgramLib, Gui,
            Language1, DOCUMENT, Tooltips, VisualUserMessage, Html, Doc, Base, eGui, Preffered, Code, LogStr, ForUser, Program,
            GB_EN, EGui, Print, Client, Word, ProgramSettingLib, Data, NA, I, EGUI, Appended, Preferred, Internal
        }

        private static CLanguage fLanguage;

        /// <summary>
        /// The current language, filled from the [LanguageInitMethod]s of every loaded assembly and
        /// of every assembly loaded later.
        /// </summary>
        public static CLanguage Language
        {
            get
            {
                if (fLanguage == null)
                {
                    fLanguage = new CLanguage();
                    AppDomain.CurrentDomain.AssemblyLoad += (aSender, aArgs) => fLanguage.Init(aArgs.LoadedAssembly);
                    foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
                        fLanguage.Init(assembly);
                }
                return fLanguage;
            }
        }

        public static string TranslateString(EDest aDest, string aText)
        {
            return Language.GetTransStr(aText);
        }

        public static string LNG(string aText)
        {
            return TranslateString(EDest.Preferred, aText);
        }

        public static string T(string aText)
        {
            return TranslateString(EDest.Preferred, aText);
        }

        public static bool CanTransStr(EDest aDest, string aKey)
        {
            return Language.HasTransStr(aKey);
        }

        public static string TranslateEnumString(EDest aDest, Type aEnumType, string aValue)
        {
            return TranslateString(aDest, aValue);
        }
    }

    public static class CLngGui
    {
        public static string TranslateString(string aText)
        {
            return CLng.TranslateString(CLng.EDest.GUI, aText);
        }
    }
}
