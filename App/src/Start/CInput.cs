/*
 * Reads a settings file once through Load into a case-insensitive dictionary, and the typed
 * getters then parse single values from it on demand. Every getter goes through GetString, so a
 * missing or empty value throws CInputException naming the file. A parse failure throws through
 * Unreadable, which quotes the raw text. The overloads with a default fall back only when the name
 * is absent, not when its value is empty.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace App.Start
{
    /// <summary>
    /// A missing or unreadable input value; the start prints the message and exits with code 1.
    /// </summary>
    public class CInputException : Exception
    {
        public CInputException(string aMessage)
            : base(aMessage)
        {
        }
    }

    /// <summary>
    /// An input file: one "name = value" a line; blank lines and lines starting with # are skipped.
    /// </summary>
    public class CInput
    {
        /// <summary>
        /// Keys compare ordinal and case-insensitive, so "L_b" and "l_b" are the same entry.
        /// </summary>
        private readonly Dictionary<string, string> fValues = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        private readonly string fPath;

        private CInput(string aPath)
        {
            fPath = aPath;
        }

        public static CInput Load(string aPath)
        {
            if (!File.Exists(aPath))
                throw new CInputException("Input file not found: " + aPath);
            CInput input = new CInput(aPath);
            int lineNo = 0;
            foreach (string line in File.ReadAllLines(aPath))
            {
                lineNo++;
                string text = line.Trim();
                // Trimming comes first, so an indented "# note" is still a comment.
                if (text.Length == 0 || text.StartsWith("#"))
                    continue;
                int pos = text.IndexOf('=');
                // A line with no '=' gives -1 and a line starting with '=' gives 0, so both are
                // rejected with the line number.
                if (pos <= 0)
                    throw new CInputException(string.Format("{0}, line {1}: expected 'name = value'", aPath, lineNo));
                // An indexer store, not Add, so a repeated name keeps its last value instead of
                // throwing.
                input.fValues[text.Substring(0, pos).Trim()] = text.Substring(pos + 1).Trim();
            }
            return input;
        }

        public bool Has(string aName)
        {
            return fValues.ContainsKey(aName);
        }

        public string GetString(string aName)
        {
            string value;
            // A line such as "name =" counts as present for Has but still throws here.
            if (!fValues.TryGetValue(aName, out value) || value.Length == 0)
                throw new CInputException(string.Format("{0}: missing value '{1}'", fPath, aName));
            return value;
        }

        /// <summary>
        /// With "name =" in the file this throws rather than returning aDefault.
        /// </summary>
        public string GetString(string aName, string aDefault)
        {
            return Has(aName) ? GetString(aName) : aDefault;
        }

        public double GetDouble(string aName)
        {
            double value;
            // Invariant culture: "2.1e11" and "0.5" parse, while "0,5" is rejected.
            if (!double.TryParse(GetString(aName), NumberStyles.Float, CultureInfo.InvariantCulture, out value))
                throw Unreadable(aName);
            return value;
        }

        public double GetDouble(string aName, double aDefault)
        {
            return Has(aName) ? GetDouble(aName) : aDefault;
        }

        public int GetInt(string aName)
        {
            int value;
            if (!int.TryParse(GetString(aName), NumberStyles.Integer, CultureInfo.InvariantCulture, out value))
                throw Unreadable(aName);
            return value;
        }

        public bool GetBool(string aName)
        {
            bool value;
            // bool.TryParse accepts only "true" or "false" in any case, so "1" or "yes" is
            // unreadable.
            if (!bool.TryParse(GetString(aName), out value))
                throw Unreadable(aName);
            return value;
        }

        public bool GetBool(string aName, bool aDefault)
        {
            return Has(aName) ? GetBool(aName) : aDefault;
        }

        public T GetEnum<T>(string aName) where T : struct
        {
            T value;
            // Enum.TryParse ignores case and also accepts numeric text, so IsDefined rejects a
            // number such as "99" that names no member.
            if (!Enum.TryParse(GetString(aName), true, out value) || !Enum.IsDefined(typeof(T), value))
                throw Unreadable(aName);
            return value;
        }

        public T GetEnum<T>(string aName, T aDefault) where T : struct
        {
            return Has(aName) ? GetEnum<T>(aName) : aDefault;
        }

        /// <summary>A list of numbers separated by commas or blanks.</summary>
        public double[] GetDoubles(string aName)
        {
            List<double> values = new List<double>();
            // Commas, blanks and semicolons all separate, and empty pieces are dropped, so "1,
            // 2;3" gives [1, 2, 3].
            foreach (string part in GetString(aName).Split(new[] { ',', ' ', ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                double value;
                if (!double.TryParse(part, NumberStyles.Float, CultureInfo.InvariantCulture, out value))
                    throw Unreadable(aName);
                values.Add(value);
            }
            return values.ToArray();
        }

        private CInputException Unreadable(string aName)
        {
            // Only called after GetString succeeded, so the key is present in the dictionary.
            return new CInputException(string.Format("{0}: unreadable value '{1}' = '{2}'", fPath, aName, fValues[aName]));
        }
    }
}
