/*
 * Edits one device record in a modal dialog. Public fields carry values in; Load copies them and
 * the chosen language's strings into the controls. OK checks the entries, and only then copies the
 * boxes back and closes with DialogResult.OK. A rejected entry shows a message and leaves the
 * dialog open with the fields unchanged.
 */
using System;
using System.Globalization;
using System.Windows.Forms;

namespace Web_Client
{
    /// <summary>
    /// Asks for a device's address, port, login and alias. The caller sets the fields before
    /// ShowDialog and reads them back after OK.
    /// </summary>
    public partial class RecordDialog : Form
    {
        /// <summary>
        /// Must be set before the dialog is shown, because Load reads its strings.
        /// </summary>
        public Languages lang;
        public string ip, port, user, pswd, alias;

        public RecordDialog()
        {
            InitializeComponent();
        }

        private void RecordDialog_Load(object sender, EventArgs e)
        {
            groupBoxDeviceAddr.Text = lang.G_DeviceAddr;
            groupBoxLoginInfo.Text = lang.G_LoginInfo;
            labelIP.Text = lang.T_IP;
            labelPort.Text = lang.T_Port;
            labelUser.Text = lang.T_User;
            labelPswd.Text = lang.T_Pswd;
            labelAlias.Text = lang.T_Alias;
            toolTip.SetToolTip(textBoxIP, lang.TT_IP);
            toolTip.SetToolTip(textBoxPort, lang.TT_Port);
            toolTip.SetToolTip(textBoxUser, lang.TT_User);
            toolTip.SetToolTip(textBoxPswd, lang.TT_Pswd);
            toolTip.SetToolTip(textBoxAlias, lang.TT_Alias);
            buttonOK.Text = lang.T_ButtonOK;
            buttonCancel.Text = lang.T_ButtonCancel;

            textBoxIP.Text = ip;
            textBoxPort.Text = port;
            textBoxUser.Text = user;
            textBoxPswd.Text = pswd;
            textBoxAlias.Text = alias;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // Only IP and port must be filled in; the user, password and alias may be empty.
            if (textBoxIP.Text == string.Empty || textBoxPort.Text == string.Empty)
            {
                MessageBox.Show(lang.emptyDataMsg);
                return;
            }
            string[] parts = textBoxIP.Text.Split('.');
            if (parts.Length != 4 || !Array.TrueForAll(parts, part => IsNumberIn(part, 0, 255)))
            {
                MessageBox.Show(lang.ipSettingMsg);
                return;
            }
            // "0" and "65536" are refused; "8080" passes.
            if (!IsNumberIn(textBoxPort.Text, 1, 65535))
            {
                MessageBox.Show(lang.portSettingMsg);
                return;
            }

            // The fields are written only after every check passes, so a refused or cancelled
            // dialog leaves the caller's values as they were.
            ip = textBoxIP.Text;
            port = textBoxPort.Text;
            user = textBoxUser.Text;
            pswd = textBoxPswd.Text;
            alias = textBoxAlias.Text;
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// True for a whole number of digits alone, from min to max.
        /// </summary>
        private static bool IsNumberIn(string text, int min, int max)
        {
            int number;
            // NumberStyles.None refuses signs, spaces and separators, so "+80" and " 80" fail,
            // while "007" passes as 7. A value too large for int also makes TryParse fail.
            return int.TryParse(text, NumberStyles.None, CultureInfo.InvariantCulture, out number)
                && number >= min && number <= max;
        }
    }
}
