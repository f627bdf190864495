/*
 * Represents an application by a name that matches, sorts and hashes case-insensitively under the
 * current culture, and reads from or writes to an "application" XML element whose text is that
 * name.
 */
using System;
using System.Xml;
using DorraLor.KeepInSync.Xml;

#pragma warning disable 1591

namespace DorraLor.KeepInSync.Data {
	public class ApplicationCustomizedEntry : IComparable<ApplicationCustomizedEntry> {
        /// <summary>
        /// May hold null; every member reads it through Name, which turns null into an empty
        /// string, so a null-named entry equals an empty-named one.
        /// </summary>
        private readonly string _name;

	    public string Name {
            get => _name ?? string.Empty;
        }

		public ApplicationCustomizedEntry( string name ) {
            _name = name;            
		}

        public override string ToString() {
            return Name;
        }

        /// <summary>
        /// Case-insensitive current-culture comparison, consistent with GetHashCode, so "Notepad"
        /// and "NOTEPAD" are equal and hash alike.
        /// </summary>
        public override bool Equals( object obj ) {
            var entry = obj as ApplicationCustomizedEntry;

            if( (entry == null) ) {
                return false;
            }

            return (string.Compare( Name, entry.Name, true ) == 0);
        }

        public override int GetHashCode() {
            return StringComparer.CurrentCultureIgnoreCase.GetHashCode( Name );
        }

        /// <summary>
        /// other must not be null, since its Name is read directly.
        /// </summary>
        public int CompareTo( ApplicationCustomizedEntry other ) {
            return (string.Compare( Name, other.Name, true ));
        }

        public bool HasName( string s ) {
            return (string.Compare( Name, s, true ) == 0);
        }

        /// <summary>
        /// Takes the first non-empty text child of an element whose local name is "application";
        /// any other name, or no such text, gives null, and the namespace is not checked.
        /// </summary>
        public static ApplicationCustomizedEntry CreateFromXmlV1_0( XmlNode element ) {
            if( (element.LocalName == "application") ) {
                foreach( XmlNode text in element.ChildNodes ) {
                    if( (text.NodeType == XmlNodeType.Text) && (!String.IsNullOrEmpty( text.Value )) ) {
                        return new ApplicationCustomizedEntry( text.Value );
                    }
                }
            }

            return null;
        }

        public XmlElement ConvertToXml( XmlDocument document ) {
            var application = document.CreateElement( XmlSchema.CustomApplicationSchemaPrefix, "application", XmlSchema.CustomApplicationSchemaUrn );

            application.AppendChild( document.CreateTextNode( Name ) );

            return application;
        }

        /// <summary>
        /// Passes Name rather than the field, so cloning a null-named entry gives one holding an
        /// empty string.
        /// </summary>
        public ApplicationCustomizedEntry Clone() => new ApplicationCustomizedEntry( Name );
    }
}

#pragma warning restore 1591
