using System;

using Microsoft.Win32;
using System.Windows.Forms;

using System.Reflection;

using RALDATIA.Library.BaseApplication;

namespace RALDATIA.Library.BaseApplication
{
    public static class CAppInfo
    {
        public static bool Initiated = false;
        private static Assembly fAssembly = null;
        private static int fFileVersion = 0;
        
        private static String fEdition = String.Empty;
        private static String fBatchPath;

        public enum EStartMode
        {
            Normal = 0,
            Developer = 1,
            DevSite = 2,
            Batch = 3
        }

        private static EStartMode fStartMode = EStartMode.Normal;

        /// <summary>
        /// Must be called, when main app assembly is known, its attributes 
        /// (like title, product, company or version) are read from it.
        /// </summary>
        public static void Init(Assembly aAssembly, int aFileVersion)
        {
            fAssembly = aAssembly;
            fFileVersion = aFileVersion;
            Initiated = true;
        }

        public static int FileVersion 
        {
            get { return fFileVersion; }
        }

        public static String Edition
        {
            get { return (fEdition.Length == 0 ? fEdition : fEdition + " "); }
            set { fEdition = value; }
        }

        /// <summary>
        /// Title of applicaton
        /// </summary>
        public static string ApplicationTitle
        {
            get
            {
                if (fAssembly == null)
                    return "";
                else
                {
                    object[] attributes = fAssembly.GetCustomAttributes(typeof(AssemblyTitleAttribute), false);
                    if (attributes.Length > 0)
                    {
                        AssemblyTitleAttribute titleAttribute = (AssemblyTitleAttribute)attributes[0];
                        return titleAttribute.Title;
                    }
                    return "Information system for Laminate Structures Design";
                }
            }
        }


        /// <summary>
        /// Legacy title of applicaton
        /// </summary>
        public static string ApplicationLegacyTitle
        {
            get
            {
                if (fAssembly == null)
                    return "";
                else
                {
                    object[] attributes = fAssembly.GetCustomAttributes(typeof(AssemblyLegacyTitle), false);
                    if (attributes.Length > 0)
                    {
                        AssemblyLegacyTitle titleAttribute = (AssemblyLegacyTitle)attributes[0];
                        return titleAttribute.LegacyTitle;
                    }
                    return "";
                }
            }
        }

        /// <summary>
        /// Description of applicaton
        /// </summary>
        public static string ApplicationDescription
        {
            get
            {
                if (fAssembly == null)
                    return "";
                else
                {
                    object[] attributes = fAssembly.GetCustomAttributes(typeof(AssemblyDescriptionAttribute), false);
                    if (attributes.Length > 0)
                    {
                        AssemblyDescriptionAttribute descriptionAttribute = (AssemblyDescriptionAttribute)attributes[0];
                        return descriptionAttribute.Description;
                    }
                    return "";
                }
            }
        }
        /// <summary>
        /// company
        /// </summary>
        public static string ApplicationCompany
        {
            get
            {
                if (fAssembly == null)
                    return "";
                else
                {
                    object[] attributes = fAssembly.GetCustomAttributes(typeof(AssemblyCompanyAttribute), false);
                    if (attributes.Length > 0)
                    {
                        AssemblyCompanyAttribute companyAttribute = (AssemblyCompanyAttribute)attributes[0];
                        return companyAttribute.Company;
                    }
                    return "";
                }
            }
        }

        /// <summary>
        /// product
        /// </summary>
        public static string ApplicationProduct
        {
            get
            {
                if (fAssembly == null)
                    return "";
                else
                {
                    object[] attributes = fAssembly.GetCustomAttributes(typeof(AssemblyProductAttribute), false);
                    if (attributes.Length > 0)
                    {
                        AssemblyProductAttribute productAttribute = (AssemblyProductAttribute)attributes[0];
                        return productAttribute.Product;
                    }
                    return "";
                }
            }
        }

        /// <summary> 
        /// copyright
        /// </summary>
        public static string ApplicationCopyright
        {
            get
            {
                if (fAssembly == null)
                    return "";
                else
                {
                    object[] attributes = fAssembly.GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false);
                    if (attributes.Length > 0)
                    {
                        AssemblyCopyrightAttribute copyrightAttribute = (AssemblyCopyrightAttribute)attributes[0];
                        return copyrightAttribute.Copyright;
                    }
                    return "";
                }
            }
        }

        /// <summary>
        /// Version Alpha
        /// </summary>
        public static bool ApplicationIsAlpha
        {
            get
            {
                return IsReleaseType(AssemblyReleaseType.EAssemblyReleaseType.Alpha);
            }
        }

        /// <summary>
        /// Version Beta
        /// </summary>
        public static bool ApplicationIsBeta
        {
            get
            {
                return IsReleaseType(AssemblyReleaseType.EAssemblyReleaseType.Beta);
            }
        }

        /// <summary>
        /// Version Release Candidate
        /// </summary>
        public static bool ApplicationIsReleaseCandidate
        {
            get
            {
                return IsReleaseType(AssemblyReleaseType.EAssemblyReleaseType.RC);
            }
        }

        /// <summary>
        /// Version Release Type
        /// </summary>
        public static AssemblyReleaseType.EAssemblyReleaseType ReleaseType
        {
            get
            {
                if (fAssembly == null)
                    return AssemblyReleaseType.EAssemblyReleaseType.Alpha;
                else
                {
                    object[] attributes = fAssembly.GetCustomAttributes(typeof(AssemblyReleaseType), false);
                    if (attributes.Length > 0)
                    {
                        AssemblyReleaseType versionAttribute = (AssemblyReleaseType)attributes[0];
                        return versionAttribute.ReleaseType;
                    }
                    return AssemblyReleaseType.EAssemblyReleaseType.Alpha;
                }
            }
        }

        /// <summary>
        /// Version Release Number
        /// </summary>
        public static uint ReleaseTypeNumber
        {
            get
            {
                if (fAssembly == null)
                    return 0;
                else
                {
                    object[] attributes = fAssembly.GetCustomAttributes(typeof(AssemblyReleaseType), false);
                    if (attributes.Length > 0)
                    {
                        AssemblyReleaseType versionAttribute = (AssemblyReleaseType)attributes[0];
                        return versionAttribute.Number;
                    }
                    return 0; 
                }
            }
        }

        private static bool IsReleaseType(AssemblyReleaseType.EAssemblyReleaseType t)
        {
            if (fAssembly == null)
                return false;
            else
            {
                object[] attributes = fAssembly.GetCustomAttributes(typeof(AssemblyReleaseType), false);
                if (attributes.Length > 0)
                {
                    AssemblyReleaseType versionAttribute = (AssemblyReleaseType)attributes[0];
                    return versionAttribute.ReleaseType == t;
                }
                return false;
            }
        }

        /// <summary>
        /// Version Development
        /// </summary>
        public static bool ApplicationIsDEBUG
        {
            get
            {
                bool developer = false;
                #if DEBUG
                    developer = true;
                #endif

                return developer;
            }
        }

        public static void SetStartMode(EStartMode startMode)
        {
            fStartMode = startMode;
        }

        public static bool ApplicationIsDeveloperVersion
        {
            get
            {
                
                return fStartMode == EStartMode.Developer;
            }
        }

        public static bool ApplicationIsDevSite
        {
            get
            {
                return fStartMode == EStartMode.DevSite;
            }
        }

        public static bool ApplicationIsBatch
        {
            get
            {
                return fStartMode == EStartMode.Batch;
            }
        }

        private static bool fRunAsVMPortable = false;
        public static void SetRunAsPortable()
        {
            fRunAsVMPortable = true;
        }
        public static bool RunAsVMPortable
        {
            get
            {
                return fRunAsVMPortable;
            }
        }

        public static int[] ApplicationReleaseDate
        {
            get
            {
                if (fAssembly == null)
                    return new int[] { 0, 0, 0 };
                else
                {
                    object[] attributes = fAssembly.GetCustomAttributes(typeof(AssemblyReleaseDate), false);
                    if (attributes.Length > 0)
                    {
                        AssemblyReleaseDate versionAttribute = (AssemblyReleaseDate)attributes[0];
                        return new int[3] { versionAttribute.Day, versionAttribute.Month, versionAttribute.Year };
                    }
                    return new int[3] { 0, 0, 0 };
                }
            }
        }

        public static string ApplicationKey
        {
            get
            {
                if (fAssembly == null)
                    return "";
                else
                {
                    object[] attributes = fAssembly.GetCustomAttributes(typeof(AssemblyKey), false);
                    if (attributes.Length > 0)
                    {
                        AssemblyKey versionAttribute = (AssemblyKey)attributes[0];
                        return versionAttribute.Key;
                    }
                    return "";
                }
            }
        }


        public static string ApplicationFullVersion
        {
            get
            {
                return GetVersion(3);
            }
        }


        /// <summary>
        /// Web link for downloading updates
        /// </summary>
        public static string UpdateDownloadInfo
        {
            get
            {
                if (fAssembly == null)
                    return "";
                else
                {
                    object[] attributes = fAssembly.GetCustomAttributes(typeof(ApplicationUpdateDownloadInfo), false);
                    if (attributes.Length > 0)
                    {
                        ApplicationUpdateDownloadInfo versionAttribute = (ApplicationUpdateDownloadInfo)attributes[0];
                        return versionAttribute.WebLink;
                    }
                    return "";
                }
            }
        }

        /// <summary>
        /// Web link for release history
        /// </summary>
        public static string ReleaseHistoryLinkInfo
        {
            get
            {
                if (fAssembly == null)
                    return "";
                else
                {
                    object[] attributes = fAssembly.GetCustomAttributes(typeof(ApplicationReleaseHistoryInfo), false);
                    if (attributes.Length > 0)
                    {
                        ApplicationReleaseHistoryInfo versionAttribute = (ApplicationReleaseHistoryInfo)attributes[0];
                        return versionAttribute.WebLink;
                    }
                    return "";
                }
            }
        }

        /// <summary>
        /// Web link for downloading updates for developers
        /// </summary>
        public static string UpdateDownloadInfoForDevelopers
        {
            get
            {
                if (fAssembly == null)
                    return "";
                else
                {
                    object[] attributes = fAssembly.GetCustomAttributes(typeof(ApplicationUpdateDownloadInfoForDevelopers), false);
                    if (attributes.Length > 0)
                    {
                        ApplicationUpdateDownloadInfoForDevelopers versionAttribute = (ApplicationUpdateDownloadInfoForDevelopers)attributes[0];
                        return versionAttribute.WebLink;
                    }
                    return "";
                }
            }
        }

        /// <summary>
        /// Web link for downloading updates for dev site
        /// </summary>
        public static string UpdateDownloadInfoForDevSite
        {
            get
            {
                if (fAssembly == null)
                    return "";
                else
                {
                    object[] attributes = fAssembly.GetCustomAttributes(typeof(ApplicationUpdateDownloadInfoForDevSite), false);
                    if (attributes.Length > 0)
                    {
                        ApplicationUpdateDownloadInfoForDevSite versionAttribute = (ApplicationUpdateDownloadInfoForDevSite)attributes[0];
                        return versionAttribute.WebLink;
                    }
                    return "";
                }
            }
        }

        /// <summary>
        /// Contact of distributor
        /// </summary>
        public static string ApplicationDistributorContact
        {
            get
            {
                if (fAssembly == null)
                    return "";
                else
                {
                    object[] attributes = fAssembly.GetCustomAttributes(typeof(ApplicationDistributorContact), false);
                    if (attributes.Length > 0)
                    {
                        ApplicationDistributorContact versionAttribute = (ApplicationDistributorContact)attributes[0];
                        return versionAttribute.Contact;
                    }
                    return "";
                }
            }
        }

        /// <summary>
        /// Website of company
        /// </summary>
        public static string ApplicationCompanyWebsite
        {
            get
            {
                if (fAssembly == null)
                    return "";
                else
                {
                    object[] attributes = fAssembly.GetCustomAttributes(typeof(ApplicationCompanyWebsite), false);
                    if (attributes.Length > 0)
                    {
                        ApplicationCompanyWebsite versionAttribute = (ApplicationCompanyWebsite)attributes[0];
                        return versionAttribute.Website;
                    }
                    return "";
                }
            }
        }


        private static string GetVersion(int n)
        {
            if (fAssembly == null)
            {
                return "";
            }
            else
            {
                return
                fAssembly.GetName().Version.ToString(n) +
                (ApplicationIsAlpha ? "A" : ApplicationIsBeta ? "B" : ApplicationIsReleaseCandidate ? "RC" : "") +
                (ApplicationIsAlpha || ApplicationIsBeta || ApplicationIsReleaseCandidate ? ReleaseTypeNumber.ToString() : "") +

                (ApplicationIsDeveloperVersion ? ":Dev" : "") +
                (ApplicationIsDevSite ? ":Site" : "") +
                (RunAsVMPortable ? ":VMPortable" : "") +
                (ApplicationIsDEBUG ? ":DEBUG" : "");
            }
        }

        public static Version ApplicationVersion
        {
            get
            {
                if (fAssembly == null)
                    return new Version();
                else
                {
                    return fAssembly.GetName().Version;
                }
            }
        }

        #region Batch convertion of formats
        public static string BatchPath
        {
            get
            {
                return fBatchPath;
            }
            private set
            {
                fBatchPath = value;
            }
        }

        public static void SetBatchPath(string p)
        {
            BatchPath = p;
        }
        #endregion
    }

    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = false)]
    public class AssemblyReleaseDate : Attribute
    {
        public int Day;
        public int Month;
        public int Year;

        public AssemblyReleaseDate(int aDay, int aMonth, int aYear)
        {
            Day = aDay;
            Month = aMonth;
            Year = aYear;
        }
    }

    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = false)]
    public class AssemblyLegacyTitle : Attribute
    {
        public String LegacyTitle;

        public AssemblyLegacyTitle(String legacytitle)
        {
            LegacyTitle = legacytitle;
        }
    }

    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = false)]
    public class AssemblyKey : Attribute
    {
        public String Key;

        public AssemblyKey(String aKey)
        {
            Key = aKey;
        }
    }

    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = false)]
    public class AssemblyReleaseType : Attribute
    {
        public enum EAssemblyReleaseType
        {
            Alpha = 0,
            Beta = 1,
            RC = 2,
            Final = 3
        }

        public EAssemblyReleaseType ReleaseType;
        public uint Number;

        public AssemblyReleaseType(EAssemblyReleaseType aAssemblyReleaseType, uint aNumber)
        {
            ReleaseType = aAssemblyReleaseType;
            Number = aNumber;
        }
    }

    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = false)]
    public class ApplicationUpdateDownloadInfo : Attribute
    {
        public String WebLink;

        public ApplicationUpdateDownloadInfo(String aWebLink)
        {
            WebLink = aWebLink;
        }
    }

    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = false)]
    public class ApplicationReleaseHistoryInfo : Attribute
    {
        public String WebLink;

        public ApplicationReleaseHistoryInfo(String aWebLink)
        {
            WebLink = aWebLink;
        }
    }

    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = false)]
    public class ApplicationUpdateDownloadInfoForDevelopers : Attribute
    {
        public String WebLink;

        public ApplicationUpdateDownloadInfoForDevelopers(String aWebLink)
        {
            WebLink = aWebLink;
        }
    }

    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = false)]
    public class ApplicationUpdateDownloadInfoForDevSite : Attribute
    {
        public String WebLink;

        public ApplicationUpdateDownloadInfoForDevSite(String aWebLink)
        {
            WebLink = aWebLink;
        }
    }

    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = false)]
    public class ApplicationDistributorContact : Attribute
    {
        public String Contact;

        public ApplicationDistributorContact(String aContact)
        {
            Contact = aContact;
        }
    }

    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = false)]
    public class ApplicationCompanyWebsite : Attribute
    {
        public String Website;

        public ApplicationCompanyWebsite(String aWebsite)
        {
            Website = aWebsite;
        }
    }
}
