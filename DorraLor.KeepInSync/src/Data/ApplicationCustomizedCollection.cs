/*
 * Holds a list of customized application entries, loads it from and saves it to XML in one
 * namespace, and tracks whether it has changed. Both LoadFromXml overloads build a fresh
 * collection through LoadFromXmlV1_0, and each child node parses itself into an entry. Add and
 * Clear set the changed flag. SaveToXml(String) writes only when that flag is set, and deletes the
 * file instead when the list is empty. Clone deep-copies the entries and leaves the flag cleared.
 */
namespace DorraLor.KeepInSync.Data
{
    using System;
    using System.IO;
    using System.Xml;
    using System.Collections.Generic;
    using Core.Exceptions;
    using DorraLor.KeepInSync.Xml;

    public class ApplicationCustomizedCollection : IEnumerable<ApplicationCustomizedEntry>
    {

        #region Private Members
        /// <summary>
        /// Duplicates are judged by List.Contains, so equality follows the Equals of
        /// ApplicationCustomizedEntry.
        /// </summary>
        readonly List<ApplicationCustomizedEntry> _items = new List<ApplicationCustomizedEntry>();
        /// <summary>
        /// Set by Clear and Add and cleared only by SaveToXml(String). Loading and Clone leave it
        /// false, so a freshly loaded collection saves nothing until it is edited.
        /// </summary>
        Boolean _changed;
        #endregion

        #region Public Properties
        public ApplicationCustomizedEntry this[Int32 index] { get { return _items[index]; } }
        public Int32 Count { get { return _items.Count; } }
        #endregion

        #region Public Methods
        public void Clear()
        {
            _items.Clear();
            _changed = true;
        }
        /// <summary>
        /// An entry that is already present leaves both the list and the changed flag untouched.
        /// </summary>
        public void Add(ApplicationCustomizedEntry entry)
        {
            if (_items.Contains(entry))
                return;
            _items.Add(entry);
            _changed = true;
        }
        /// <summary>
        /// Scans the list in order and leaves the matching to each entry's HasName.
        /// </summary>
        public Boolean HasApplicationWithName(String name)
        {
            foreach (ApplicationCustomizedEntry entry in _items)
            {
                if (entry.HasName(name))
                    return true;
            }
            return false;
        }
        #endregion

        #region Load from Xml
        public static ApplicationCustomizedCollection LoadFromXml(String filename)
        {
            try
            {
                XmlDocument document = new XmlDocument();
                // With no resolver, Load does not fetch external DTDs or entities that the file
                // references.
                document.XmlResolver = null;
                document.Load(filename);
                return LoadFromXml(document);
            }
            catch (Exception ex)
            {
                // Any load or parse failure reaches callers as FENLERENException, with the cause as
                // inner exception.
                throw new FENLERENException(Globalization.Translator.TranslateExceptionOnXmlFile(filename), ex);
            }
        }
        /// <summary>
        /// The reader is chosen only by the root element's namespace, and any other namespace
        /// throws. When this is reached through the filename overload, that exception is wrapped a
        /// second time.
        /// </summary>
        public static ApplicationCustomizedCollection LoadFromXml(XmlDocument document)
        {
            switch (document.DocumentElement.NamespaceURI)
            {
                case XmlSchema.CustomApplicationSchemaUrn:
                    return LoadFromXmlV1_0(document.DocumentElement);
                default:
                    throw new FENLERENException(String.Format("Custom Application Xml Schema {0} not valid", document.DocumentElement.NamespaceURI));
            }
        }
        static ApplicationCustomizedCollection LoadFromXmlV1_0(XmlNode node)
        {
            ApplicationCustomizedCollection collection = new ApplicationCustomizedCollection();
            // A root with another local name gives an empty collection rather than an error.
            // Children that produce null entries or duplicates are skipped, and _changed stays
            // false.
            if (node.LocalName == "applications")
            {
                foreach (XmlNode child in node.ChildNodes)
                {
                    ApplicationCustomizedEntry entry = ApplicationCustomizedEntry.CreateFromXmlV1_0(child);
                    if (entry != null)
                    {
                        if (!collection._items.Contains(entry))
                            collection._items.Add(entry);
                    }
                }
            }
            return collection;
        }
        #endregion

        #region Save to Xml
        public void SaveToXml(String filename)
        {
            if (!_changed)
                return;
            // An empty collection removes any existing file rather than writing an empty
            // applications element.
            if (this.Count == 0)
            {
                if (File.Exists(filename))
                    File.Delete(filename);
            }
            else
            {
                SaveToXml().Save(filename);
            }
            _changed = false;
        }
        public XmlDocument SaveToXml()
        {
            XmlDocument document = new XmlDocument();
            // The declaration has version 1.0 and no encoding or standalone attribute. The root is
            // created in the same namespace that LoadFromXml accepts, so a saved document reads
            // back.
            document.AppendChild(document.CreateXmlDeclaration("1.0", null, null));
            XmlNode root = document.CreateElement(XmlSchema.CustomApplicationSchemaPrefix, "applications", XmlSchema.CustomApplicationSchemaUrn);
            document.AppendChild(root);
            foreach (ApplicationCustomizedEntry entry in _items)
            {
                root.AppendChild(entry.ConvertToXml(document));
            }
            return document;
        }
        #endregion

        #region Clone
        /// <summary>
        /// Entries are cloned one by one, and adding them without Add keeps the new collection's
        /// changed flag false.
        /// </summary>
        public ApplicationCustomizedCollection Clone()
        {
            ApplicationCustomizedCollection coll = new ApplicationCustomizedCollection();
            foreach (ApplicationCustomizedEntry entry in _items)
            {
                coll._items.Add(entry.Clone());
            }
            return coll;
        }
        #endregion

        #region IEnunerable Interface
        /// <summary>
        /// Enumerates the live list, so modifying the collection during enumeration makes the List
        /// enumerator throw.
        /// </summary>
        public IEnumerator<ApplicationCustomizedEntry> GetEnumerator()
        {
            return _items.GetEnumerator();
        }
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return _items.GetEnumerator();
        }
        #endregion
    }
}
