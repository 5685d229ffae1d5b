using System;
using System.Text.RegularExpressions;


namespace TORLAFEN.HashTools
{
    /// <summary>
    /// The attributes of the validation key.
    /// </summary>
    public class Certificate
    {
        private string m_AppTitle;
        private string m_Version;
        private string m_HashCode;

        public string AppTitle { get { return m_AppTitle; } }

        public string Version { get { return m_Version; } }

        public string HashCode { get { return m_HashCode; } }

        /// <summary>
        /// Parameterized constructor that initializes the
        /// attributes of the validation key.
        /// </summary>
        public Certificate(string AppTitle, string Version, string HashCode)
        {
            m_AppTitle = AppTitle;
            m_Version = Version;
            m_HashCode = HashCode;
        }

        /// <summary>
        /// Parameterized constructor that parses the validation key.
        /// </summary>
        public Certificate(string Value)
        {
            // Parse never throws on a non-matching string; it falls back to placeholder values.
            Parse(Value);
        }

        /// <summary>
        /// Parse implementation that parses the validation key and initializes
        /// the object with the values from the validation key.
        /// </summary>
        /// <param name="Value">The validation key</param>
        public void Parse(string Value)
        {
            // Matches assembly-style names such as "App, Version=1.0, Culture=neutral,
            // PublicKeyToken=abc"; the token becomes HashCode.
            Regex regxStrongName = new Regex(@"^(?<AppName>.*?),\s\bVersion=\b(?<Version>.*?),\s\bCulture=\b(?<Culture>.*?),\s\bPublicKeyToken=(?<HashCode>.*)$");
            // Matches "App, Version=1.0, HashCode=abc"; this is the form ToString writes back.
            Regex regxDynamicName = new Regex(@"^(?<AppName>.*?),\s\bVersion=\b(?<Version>.*?),\s\bHashCode=(?<HashCode>.*)$");

            Match matchStrongName = regxStrongName.Match(Value);
            Match matchDynamicName = regxDynamicName.Match(Value);

            // The strong-name form wins when both patterns match; Culture is discarded.
            Match matchFinal = matchStrongName.Success ? matchStrongName : matchDynamicName.Success ? matchDynamicName : null;

            if (matchFinal != null)
            {
                m_AppTitle = matchFinal.Groups["AppName"].Value;
                m_Version = matchFinal.Groups["Version"].Value;
                m_HashCode = matchFinal.Groups["HashCode"].Value;
            }
            else
            {
                // Unmatched input yields "Unknown App" with empty version and hash code.
                m_AppTitle = "Unknown App";
                m_Version = "";
                m_HashCode = "";
            }
        }

        public string AppTitleVersion
        {
            get
            {
                // For example "App" and "1.0" give "App 1.0".
                return $"{m_AppTitle} {m_Version}";
            }
        }

        public string StrongName
        {
            // Always returns the HashCode form, even if a PublicKeyToken form was parsed.
            get { return ToString(); }
        }

        /// <summary>
        /// ToString implementation that unparses the validation key.
        /// </summary>
        public override string ToString()
        {
            // Round-trips through Parse via the dynamic pattern.
            return $"{m_AppTitle}, Version={m_Version}, HashCode={m_HashCode}";
        }
    }
}
