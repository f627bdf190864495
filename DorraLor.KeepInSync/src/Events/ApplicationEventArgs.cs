using System;
using DorraLor.Core.Diagnostics;
using DorraLor.KeepInSync.Data;
using DorraLor.KeepInSync.Events;

namespace DorraLor.KeepInSync.Events
{
    /// <summary>
    /// Rappresenta i dati incapsulati in un evento applicationEvent. Implementato per la prima volta per l'evento su
    /// a chiusura e replica dell'applicazione applicativa in esecuzione.
    /// </summary>
    public class ApplicationEventArgs : System.EventArgs
    {
        private readonly string _name;
        private readonly ApplicationVersion _version;
        private readonly ApplicationProcessEntry _process;
        private readonly bool _killable;

        private bool _toKill;
        private bool _toCancel;

        /// <summary>
        /// Nome dell'applicazione corrisponde al nome base del processo in esecuzione.
        /// </summary>
        public string Name
        {
            get { return _name; }
        }

        /// <summary>
        /// Versione dell'applicazione.
        /// </summary>
        public ApplicationVersion Version
        {
            get { return _version; }
        }

        /// <summary>
        /// Istanza del processo in esecuzione.
        /// </summary>
        public ApplicationProcessEntry Process
        {
            get { return _process; }
        }

        /// <summary>
        /// Indica se l'applicazione in esecuzione è chiudibile o meno
        /// </summary>
        public bool Killable
        {
            get { return _killable; }
        }

        /// <summary>
        /// Indica se l'evento è stato già gestito e l'applicazione va chiusa.
        /// </summary>
        public bool ToKill
        {
            get { return _toKill; }
            set { _toKill = value; }
        }

        /// <summary>
        /// Indica se l'evento è stato già gestito e la chiusura dell'applicazione va annullata.
        /// </summary>
        public bool ToCancel
        {
            get { return _toCancel; }
            set { _toCancel = value; }
        }

        /// <summary>
        /// Crea una nuova istanza dell'oggetto <see cref="ApplicationEventArgs"/>
        /// </summary>
        public ApplicationEventArgs(string name, ApplicationVersion version, ApplicationProcessEntry process, bool killable)
        {
            this._name = name;
            this._version = version;
            this._process = process;
            this._killable = killable;
        }
    }
}
