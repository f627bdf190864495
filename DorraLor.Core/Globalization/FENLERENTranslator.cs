// Message file (.msg) format read by FENLERENTranslator:
//   - a UTF-8 text file (a byte-order mark is allowed), one message a line: KEY=text
//   - the key is the text before the first '=', with surrounding blanks removed; the text is
//     everything after it, kept as it is (blanks included)
//   - blank lines and lines whose first non-blank character is '#' or ';' are ignored; any other
//     line without '=' is a format error (FormatException with its line number)
//   - escapes in the text: \n new line, \t tab, \\ backslash (any other '\' stays as it is)
//   - a later line with the same key replaces the earlier one
//   - placeholders {NAME} in the text are replaced by the Argument of that name (names compare
//     without regard to case); a placeholder with no matching Argument stays as it is
// Keys compare case-sensitively unless the translator is built with ignoreCase = true.
// A key that is not in the file (or a resource never loaded) translates to the key itself, so a
// missing message shows up on screen instead of failing.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace DorraLor.Core.Globalization
{
    /// <summary>
    /// Messages of one program read from its .msg file, registered under a resource name by Load
    /// and looked up through the static Translate overloads.
    /// </summary>
    public class FENLERENTranslator
    {
        private static readonly Dictionary<string, FENLERENTranslator> _translators =
            new Dictionary<string, FENLERENTranslator>(StringComparer.OrdinalIgnoreCase);
        private static readonly Regex _placeholder = new Regex(@"\{([^{}]+)\}");

        private readonly Dictionary<string, string> _messages;

        public FENLERENTranslator(string msgFilePath)
            : this(msgFilePath, false)
        {
        }

        /// <summary>
        /// Reads the message file; throws if it is missing or malformed. With ignoreCase the
        /// keys compare without regard to case.
        /// </summary>
        public FENLERENTranslator(string msgFilePath, bool ignoreCase)
        {
            _messages = new Dictionary<string, string>(ignoreCase ? StringComparer.OrdinalIgnoreCase : StringComparer.Ordinal);
            string[] lines = File.ReadAllLines(msgFilePath, Encoding.UTF8);
            for (int i = 0; i < lines.Length; i++)
            {
                string line = lines[i];
                string trimmed = line.Trim();
                if (trimmed.Length == 0 || trimmed[0] == '#' || trimmed[0] == ';')
                    continue;
                int eq = line.IndexOf('=');
                if (eq <= 0 || line.Substring(0, eq).Trim().Length == 0)
                    throw new FormatException(string.Format("{0}({1}): KEY=text expected", msgFilePath, i + 1));
                _messages[line.Substring(0, eq).Trim()] = Unescape(line.Substring(eq + 1));
            }
        }

        private static string Unescape(string text)
        {
            if (text.IndexOf('\\') < 0)
                return text;
            StringBuilder sb = new StringBuilder(text.Length);
            for (int i = 0; i < text.Length; i++)
            {
                char c = text[i];
                if (c == '\\' && i + 1 < text.Length)
                {
                    char n = text[i + 1];
                    if (n == 'n') { sb.Append('\n'); i++; continue; }
                    if (n == 't') { sb.Append('\t'); i++; continue; }
                    if (n == '\\') { sb.Append('\\'); i++; continue; }
                }
                sb.Append(c);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Registers the translator under the resource name, replacing any earlier one.
        /// </summary>
        public static void Load(string resource, FENLERENTranslator translator)
        {
            lock (_translators)
                _translators[resource] = translator;
        }

        /// <summary>
        /// The text of the key, or null when the resource is not loaded or the key is missing.
        /// </summary>
        private static string Find(string resource, string key)
        {
            FENLERENTranslator translator;
            lock (_translators)
                _translators.TryGetValue(resource, out translator);
            string text;
            if (translator != null && key != null && translator._messages.TryGetValue(key, out text))
                return text;
            return null;
        }

        public static string Translate(string resource, string key)
        {
            return Find(resource, key) ?? key;
        }

        /// <summary>
        /// Looks up prefixToCheck + key, unless key already starts with prefixToCheck.
        /// </summary>
        public static string Translate(string resource, string prefixToCheck, string key)
        {
            return Translate(resource, AddPrefix(prefixToCheck, key));
        }

        public static string Translate(string resource, string key, params Argument[] args)
        {
            string text = Translate(resource, key);
            if (args == null || args.Length == 0)
                return text;
            return _placeholder.Replace(text, m =>
            {
                foreach (Argument arg in args)
                    if (arg != null && string.Equals(arg.Name, m.Groups[1].Value, StringComparison.OrdinalIgnoreCase))
                        return arg.ToString();
                return m.Value;
            });
        }

        public static string Translate(string resource, string prefixToCheck, string key, params Argument[] args)
        {
            return Translate(resource, AddPrefix(prefixToCheck, key), args);
        }

        private static string AddPrefix(string prefix, string key)
        {
            if (string.IsNullOrEmpty(prefix) || key == null || key.StartsWith(prefix, StringComparison.Ordinal))
                return key;
            return prefix + key;
        }

        /// <summary>
        /// Sets text to the message prefixToAdd + text when there is one; otherwise leaves it.
        /// </summary>
        private static string TranslateText(string resource, string prefixToAdd, string text)
        {
            if (string.IsNullOrEmpty(text))
                return text;
            return Find(resource, prefixToAdd + text) ?? text;
        }

        /// <summary>
        /// Translates the control's Text (the designer puts the key's suffix there, e.g. "BTNOK"
        /// for prefix "LOGONFORM_"). A ToolStrip's items, a DataGridView's and a ListView's columns
        /// are translated too; with recurse, so are the child controls, all the way down.
        /// </summary>
        public static void Translate(string resource, string prefixToAdd, Control item, bool recurse)
        {
            item.Text = TranslateText(resource, prefixToAdd, item.Text);
            if (item is ToolStrip)
                Translate(resource, prefixToAdd, (ToolStrip)item);
            else if (item is DataGridView)
                Translate(resource, prefixToAdd, (DataGridView)item);
            else if (item is ListView)
                Translate(resource, prefixToAdd, (ListView)item);
            if (recurse)
                foreach (Control child in item.Controls)
                    Translate(resource, prefixToAdd, child, true);
        }

        /// <summary>
        /// Translates each column's HeaderText.
        /// </summary>
        public static void Translate(string resource, string prefixToAdd, DataGridView dataGridView)
        {
            foreach (DataGridViewColumn column in dataGridView.Columns)
                column.HeaderText = TranslateText(resource, prefixToAdd, column.HeaderText);
        }

        /// <summary>
        /// Translates each column header's Text.
        /// </summary>
        public static void Translate(string resource, string prefixToAdd, ListView listView)
        {
            foreach (ColumnHeader column in listView.Columns)
                column.Text = TranslateText(resource, prefixToAdd, column.Text);
        }

        /// <summary>
        /// Translates each item's Text and ToolTipText, and the items of their drop-downs.
        /// </summary>
        public static void Translate(string resource, string prefixToAdd, ToolStrip item)
        {
            foreach (ToolStripItem child in item.Items)
                TranslateItem(resource, prefixToAdd, child);
        }

        private static void TranslateItem(string resource, string prefixToAdd, ToolStripItem item)
        {
            item.Text = TranslateText(resource, prefixToAdd, item.Text);
            item.ToolTipText = TranslateText(resource, prefixToAdd, item.ToolTipText);
            ToolStripDropDownItem dropDown = item as ToolStripDropDownItem;
            if (dropDown != null && dropDown.HasDropDownItems)
                foreach (ToolStripItem child in dropDown.DropDownItems)
                    TranslateItem(resource, prefixToAdd, child);
        }

        /// <summary>
        /// A named value put in place of the {Name} placeholders of a message. With a format, the
        /// value is written with it (and the provider, if given) when it is IFormattable.
        /// </summary>
        public class Argument
        {
            public Argument(string name, object value)
                : this(name, value, null, null)
            {
            }

            public Argument(string name, object value, IFormatProvider provider, string format)
            {
                Name = name;
                Value = value;
                Provider = provider;
                Format = format;
            }

            public string Name { get; private set; }
            public object Value { get; private set; }
            public IFormatProvider Provider { get; private set; }
            public string Format { get; private set; }

            public override string ToString()
            {
                IFormattable formattable = Value as IFormattable;
                if (formattable != null)
                    return formattable.ToString(Format, Provider);
                return Convert.ToString(Value, Provider);
            }
        }
    }
}
