using System;
using System.Collections.Generic;

namespace Dorveren.ReportingServices.Labels
{
    /// <summary>
    /// One variant of a label: its text in one language for one height and length.
    /// </summary>
    public class LabelVariant
    {
        public LabelVariant(string value)
        {
            Value = value;
        }

        /// <summary>
        /// The label text; empty when the cache holds no such variant.
        /// </summary>
        public string Value { get; private set; }
    }

    /// <summary>
    /// Label variants by code, language, height and length; adding one that is already there
    /// replaces it.
    /// </summary>
    public class LabelCache
    {
        private readonly Dictionary<Tuple<string, string, int, int>, string> m_values = new Dictionary<Tuple<string, string, int, int>, string>();

        public void AddLabel(string code, string language, string value, int length, int height)
        {
            m_values[Tuple.Create(code, language, height, length)] = value ?? string.Empty;
        }

        /// <summary>
        /// Gets the variant with exactly this code, language, height and length (compared as
        /// given); its Value is empty when there is none.
        /// </summary>
        public LabelVariant GetLabelValue(string code, string language, int height, int length)
        {
            string value;
            if (!m_values.TryGetValue(Tuple.Create(code, language, height, length), out value))
            {
                value = string.Empty;
            }
            return new LabelVariant(value);
        }
    }
}
