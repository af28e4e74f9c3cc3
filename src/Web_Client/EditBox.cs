using System;
using System.Windows.Forms;

namespace Web_Client
{
    /// <summary>
    /// Asks for a folder's name. The caller sets the title and text before ShowDialog and reads
    /// text back after OK.
    /// </summary>
    public partial class EditBox : Form
    {
        public Languages lang;
        public string text;

        public EditBox()
        {
            InitializeComponent();
        }

        private void EditBox_Load(object sender, EventArgs e)
        {
            labelName.Text = lang.T_Name;
            buttonOK.Text = lang.T_ButtonOK;
            buttonCancel.Text = lang.T_ButtonCancel;
            textBoxName.Text = text;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            if (textBoxName.Text.Trim() == string.Empty)
            {
                MessageBox.Show(lang.M_FolderSpace);
                return;
            }
            text = textBoxName.Text;
            DialogResult = DialogResult.OK;
        }
    }
}
