/*
 * Edits a ProxyWebRepositoryUserSettings object in a dialog: OnShown copies the settings into the
 * checkboxes and text boxes, and OnFormClosing writes them back only when the result is OK and the
 * host text builds a valid URI. The checkbox handlers enable or disable the proxy and account
 * group boxes. The port box handler reverts invalid text to the last accepted port held in _port,
 * and it is attached only at the end of OnShown, so filling the box there is not checked.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;

using DorraLor.Core.Diagnostics;
using DorraLor.Core.Exceptions;
using DorraLor.Core.Forms;
using DorraLor.KeepInSync.Configuration;
using DorraLor.KeepInSync.Globalization;

namespace DorraLor.KeepInSync.Forms {
	public partial class ConfigurationProxyForm : Form {
		private readonly ProxyWebRepositoryUserSettings _configuration;
		/// <summary>
		/// Last accepted port; 0 means none, and OnFormClosing then leaves the UriBuilder's own
		/// port unchanged.
		/// </summary>
		private int _port;

		public ConfigurationProxyForm(ProxyWebRepositoryUserSettings configuration) {
			InitializeComponent();

			Translator.Translate("CONFIGURATIONPROXYFORM_", this, true);

			_chbUseDefault.CheckedChanged += OnChbUseDefaultCheckedChanged;
			_chbUseAccount.CheckedChanged += OnChbUseAccountCheckedChanged;

			_configuration = configuration;
		}

		private void OnTxbPortTextChanged(object sender, EventArgs e) {
			int port;

			// Non-numeric or out-of-range text, e.g. "70000" or "", is replaced by the last valid
			// port and selected; setting Text raises this handler again, which then accepts the
			// restored value.
			if (!Int32.TryParse(_txbPort.Text, out port) || port < 0 || port > 65535) {
				_txbPort.Text = _port.ToString();
				_txbPort.SelectAll();
				return;
			}
			
			if (_port != port) {
				_port = port;
			}
		}

		private void OnChbUseDefaultCheckedChanged(object sender, EventArgs e) {
			_grbProxy.Enabled = !_chbUseDefault.Checked;
		}

		private void OnChbUseAccountCheckedChanged(object sender, EventArgs e) {
			_grbAccount.Enabled = _chbUseAccount.Checked;
		}

		protected override void OnShown(EventArgs e) {
			_chbUseDefault.Checked = _configuration.UseDefault;
			_chbUseAccount.Checked = _configuration.UseAccount;

			_port = 0;
			_txbHost.Clear();
			_txbPort.Text = _port.ToString();

			_txbUsername.Clear();
			_txbPassword.Clear();
			_txbDomain.Clear();

			if (!_configuration.UseDefault
				&& !String.IsNullOrEmpty(_configuration.Proxy)) {
				Uri uri = null;
				try {
					uri = new Uri(_configuration.Proxy);
				}
				catch (Exception ex) {
					FENLERENTracer.TraceEvent(TraceEventType.Error, ex);
					uri = null;
				}

				if (uri != null) {
					_port = uri.Port;

					_txbHost.Text = String.Format("{0}{1}{2}", uri.Scheme, Uri.SchemeDelimiter, uri.Host);
					_txbPort.Text = _port.ToString();
				}
			}

			if (_configuration.UseAccount) {
				_txbUsername.Text = _configuration.Username;
				_txbPassword.Text = _configuration.ClearPassword;
				_txbDomain.Text = _configuration.Domain;
			}

			_txbPort.TextChanged += OnTxbPortTextChanged;

			base.OnShown(e);
		}

		protected override void OnFormClosing(FormClosingEventArgs e) {
			if (DialogResult == DialogResult.OK) {
				String proxy = _configuration.Proxy;

				try {
					// A UriBuilder failure is rethrown as a translated exception, so the outer
					// handler shows one message and cancels the close, keeping the dialog open.
					if (!_chbUseDefault.Checked) {
						try {
							UriBuilder builder = new UriBuilder(_txbHost.Text);
							if (_port > 0) {
								builder.Port = _port;
							}

							proxy = builder.Uri.GetComponents(UriComponents.SchemeAndServer, UriFormat.UriEscaped);
						}
						catch (Exception ex) {
							throw new FENLERENException(Translator.TranslateExceptionOnProxyUriFormat(), ex);
						}
					}
				}
				catch (Exception ex) {
					FENLERENTracer.TraceEvent(TraceEventType.Error, ex);
					FENLERENMessageBox.Show(Translator.TranslateMessageBoxCaptionOnError(), ex);
					e.Cancel = true;
				}

				// Nothing is written on a cancelled close, so the configuration stays as it was;
				// otherwise an unused proxy or account is stored as empty strings.
				if (!e.Cancel) {
					_configuration.UseDefault = _chbUseDefault.Checked;
					_configuration.UseAccount = _chbUseAccount.Checked;

					if (!_configuration.UseDefault) {
						_configuration.Proxy = proxy;
					}
					else {
						_configuration.Proxy = String.Empty;
					}

					if (_configuration.UseAccount) {
						_configuration.Username = _txbUsername.Text;
						_configuration.ClearPassword = _txbPassword.Text;
						_configuration.Domain = _txbDomain.Text;
					}
					else {
						_configuration.Username = String.Empty;
						_configuration.ClearPassword = String.Empty;
						_configuration.Domain = String.Empty;
					}
				}
			}

			base.OnFormClosing(e);
		}
	}
}
