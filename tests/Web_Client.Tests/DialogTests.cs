/*
 * Drives the device and folder dialogs the way a user would: it fills boxes, presses OK and
 * answers the message boxes that appear. It then checks what the dialogs give back and what the
 * tree saves.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace Web_Client.Tests
{
    public class DialogTests : FreshConfig
    {
        /// <summary>
        /// Index 0 is English, so the expected message texts are the English ones.
        /// </summary>
        private static Languages English()
        {
            var lang = new Languages();
            lang.Change(0);
            return lang;
        }

        [Fact]
        public void DeviceDialog_RefusesEmptyOrInvalidInput_AndGivesBackGoodInput()
        {
            // The dialog is shown non-modally so the test keeps control; Load copies the preset
            // fields into the boxes.
            var dialog = new RecordDialog { lang = English(), port = "80", user = "admin", pswd = "admin" };
            dialog.Show();
            Assert.Equal("admin", Modal.Find<TextBox>(dialog, "textBoxUser").Text);

            // The refusals follow the order of the checks in buttonOK_Click: empty fields first,
            // then the IP's shape, then the port's range.
            Modal.Answer(() => Modal.Fill(dialog, "textBoxIP", ""), Modal.Message("Device data input is not complete"));
            Modal.Answer(() => Modal.Fill(dialog, "textBoxIP", "127.0.0"), Modal.Message("Invalid IP"));
            Modal.Answer(() => Modal.Fill(dialog, "textBoxIP", "127.0.0.256"), Modal.Message("Invalid IP"));
            Modal.Answer(() => Modal.Fill(dialog, "textBoxIP", "127.0.0.1", "textBoxPort", "65536"), Modal.Message("Invalid Port"));
            Modal.Answer(() => Modal.Fill(dialog, "textBoxPort", "0"), Modal.Message("Invalid Port"));
            // No refusal closed the dialog or wrote back any field.
            Assert.Equal(DialogResult.None, dialog.DialogResult);
            Assert.Null(dialog.ip);

            // The IP typed earlier is still in its box, so only the port and alias change here.
            Modal.Fill(dialog, "textBoxPort", "8080", "textBoxAlias", "Gate");
            Assert.Equal(DialogResult.OK, dialog.DialogResult);
            Assert.Equal(new[] { "127.0.0.1", "8080", "admin", "admin", "Gate" }, new[] { dialog.ip, dialog.port, dialog.user, dialog.pswd, dialog.alias });
        }

        [Fact]
        public void AddDevice_FromTheMenu_IsSaved_AndTheSameDeviceIsRefused()
        {
            TreeViewControl tree = Modal.Find<TreeViewControl>(new Form1(), "treeView");
            // With only an IP typed and no alias, the label is address:port, with port 80.
            Modal.ClickMenu(tree, null, "add Device", dialog => Modal.Fill(dialog, "textBoxIP", "127.0.0.1"));
            Assert.Equal("127.0.0.1:80", tree.Nodes[0].Nodes[0].Text);
            Assert.Contains("Address=127.0.0.1", File.ReadAllText(BookmarkFile));

            // The same address and port again is refused with a message, leaving one node and one
            // saved record.
            Modal.ClickMenu(tree, tree.Nodes[0], "add Device", dialog => Modal.Fill(dialog, "textBoxIP", "127.0.0.1"), Modal.Message("Device item already exists"));
            Assert.Single(tree.Nodes[0].Nodes);
            Assert.Single(tree.GetRecordDevices());
        }

        [Fact]
        public void AddFolder_FromTheMenu_IsSaved_AndABlankNameIsRefused()
        {
            TreeViewControl tree = Modal.Find<TreeViewControl>(new Form1(), "treeView");
            Modal.ClickMenu(tree, tree.Nodes[0], "add ner Folder", dialog =>
            {
                Modal.Answer(() => Modal.Fill(dialog, "textBoxName", ""), Modal.Message("Name cannot be blank"));
                Modal.Fill(dialog, "textBoxName", "Office");
            });
            Assert.Equal("Office", tree.Nodes[0].Nodes[0].Text);
            // A folder is saved as a record too, with type 2.
            Device folder = Assert.Single(tree.GetRecordDevices());
            Assert.Equal(2, folder.type);
        }

        [Fact]
        public void Edit_ChangesTheDeviceAndItsLabel_AndRenamesAFolder()
        {
            TreeViewControl tree = Modal.Find<TreeViewControl>(new Form1(), "treeView");
            Modal.ClickMenu(tree, tree.Nodes[0], "add ner Folder", dialog => Modal.Fill(dialog, "textBoxName", "Office"));
            Modal.ClickMenu(tree, tree.Nodes[0].Nodes[0], "add Device", dialog => Modal.Fill(dialog, "textBoxIP", "127.0.0.1", "textBoxAlias", "Gate"));
            TreeNode device = tree.Nodes[0].Nodes[0].Nodes[0];
            Assert.Equal("Gate", device.Text);

            // Clearing the alias makes the label fall back to address:port.
            Modal.ClickMenu(tree, device, "edit", dialog => Modal.Fill(dialog, "textBoxPort", "8080", "textBoxAlias", ""));
            Assert.Equal("127.0.0.1:8080", device.Text);
            Modal.ClickMenu(tree, tree.Nodes[0].Nodes[0], "edit", dialog => Modal.Fill(dialog, "textBoxName", "Lab"));
            Assert.Equal("Lab", tree.Nodes[0].Nodes[0].Text);

            var saved = tree.GetRecordDevices();
            // Records come back in tree order, the folder first with its name in Alias, then the
            // device with an empty alias.
            Assert.Equal(new[] { "Lab", "" }, saved.ConvertAll(d => d.Alias).ToArray());
            Assert.Equal("8080", saved[1].Port);
        }
    }
}
