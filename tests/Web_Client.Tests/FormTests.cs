/*
 * Builds trees through AddNode and checks, through a fresh Form1, what was saved: reloading,
 * opening pages, login answers, removal, the language setting and record listing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Web_Client.interfaceBase;
using Xunit;

namespace Web_Client.Tests
{
    public class FormTests : FreshConfig
    {
        private static TreeViewControl Tree(Form1 form) { return Modal.Find<TreeViewControl>(form, "treeView"); }
        private static TabControl Pages(Form1 form) { return Modal.Find<TabControl>(form, "tabControl"); }

        private static Device NewDevice(string address, string alias)
        {
            // Each device gets port 8080 and credentials built from its address, so the test can
            // tell whose login was returned.
            var dev = new Device();
            dev.Init();
            dev.Address = address;
            dev.Port = "8080";
            dev.Username = "user " + address;
            dev.Password = "pass " + address;
            dev.Alias = alias;
            return dev;
        }

        private static Device NewFolder(string name)
        {
            // A folder is a record with an empty port; its alias holds the name.
            var dev = NewDevice("0.0.0.0:80", name);
            dev.Port = "";
            return dev;
        }

        [Fact]
        public void Start_ShowsSavedFoldersAndDevicesUnderTheRoot()
        {
            TreeViewControl tree = Tree(new Form1());
            // As the checks below show, each node is added under the selected one, so this builds
            // Office, then Desk, then a device; clearing SelectedNode starts again at the root.
            tree.AddNode(NewFolder("Office"), 2);
            tree.AddNode(NewFolder("Desk"), 2);
            tree.AddNode(NewDevice("127.0.0.1", ""), 1);
            tree.SelectedNode = null;
            tree.AddNode(NewFolder("Lab"), 2);
            tree.AddNode(NewFolder("Bench"), 2);
            tree.AddNode(NewDevice("127.0.0.2", "Scope"), 1);
            var labels = new List<string> { "Office", "Lab" };
            // Nine more devices go at the root for i from 2 to 10, labelled address:port because
            // they have no alias, giving eleven root children.
            for (int i = 2; i < 11; i++)
            {
                tree.SelectedNode = null;
                tree.AddNode(NewDevice("127.0.1." + i, ""), 1);
                labels.Add("127.0.1." + i + ":8080");
            }

            // A new Form1 loads the tree from what was saved, so these checks test persistence.
            tree = Tree(new Form1());
            TreeNode root = tree.Nodes[0];
            Assert.Equal("Bookmark", root.Text);
            Assert.Equal(labels, root.Nodes.Cast<TreeNode>().Select(n => n.Text));
            TreeNode folder = root.Nodes[0].Nodes[0];
            Assert.Equal("Desk", folder.Text);
            // Folders use image index 0 and devices index 1; the list holds three images.
            Assert.Equal(0, folder.ImageIndex);
            TreeNode device = Assert.Single(folder.Nodes.Cast<TreeNode>());
            Assert.Equal("127.0.0.1:8080", device.Text);
            Assert.Equal(1, device.ImageIndex);
            Assert.Equal("Scope", Assert.Single(root.Nodes[1].Nodes[0].Nodes.Cast<TreeNode>()).Text);
            Assert.Equal(3, tree.ImageList.Images.Count);
        }

        [Fact]
        public void OpenPage_OpensEachDeviceOnce_AndAnswersItsLogin()
        {
            var form = new Form1();
            TreeViewControl tree = Tree(form);
            tree.AddNode(NewDevice("127.0.0.1", "Gate"), 1);
            tree.SelectedNode = null;
            tree.AddNode(NewDevice("127.0.0.2", ""), 1);
            TreeNode root = tree.Nodes[0];

            // The root opens nothing; opening node 0 a second time adds no tab but selects it
            // again.
            form.OpenPage(root);
            form.OpenPage(root.Nodes[0]);
            form.OpenPage(root.Nodes[1]);
            form.OpenPage(root.Nodes[0]);
            TabControl pages = Pages(form);
            Assert.Equal(new[] { "Gate", "127.0.0.2:8080" }, new[] { pages.TabPages[0].Text, pages.TabPages[1].Text });
            Assert.Equal(0, pages.SelectedIndex);
            // The tab holds the device's own browser control.
            Assert.Same(tree.GetSelectDevice(root.Nodes[0]).webBrowser, pages.TabPages[0].Controls[0]);

            IntPtr window = IntPtr.Zero, user = IntPtr.Zero, password = IntPtr.Zero;
            Assert.Equal(0, ((IAuthenticate)form).Authenticate(ref window, ref user, ref password));
            Assert.Equal("user 127.0.0.1", Marshal.PtrToStringUni(user));
            Assert.Equal("pass 127.0.0.1", Marshal.PtrToStringUni(password));

            Guid other = typeof(IOleObject).GUID, authenticate = typeof(IAuthenticate).GUID;
            IntPtr service;
            var provider = (interfaceBase.IServiceProvider)form;
            // A wrong service GUID gets INET_E_DEFAULT_ACTION and a null pointer. The matching one
            // gets a pointer back to the form, and Release balances its reference count.
            Assert.Equal(unchecked((int)0x800C0011), provider.QueryService(ref other, ref authenticate, out service));
            Assert.Equal(IntPtr.Zero, service);
            Assert.Equal(0, provider.QueryService(ref authenticate, ref authenticate, out service));
            Assert.Same(form, Marshal.GetObjectForIUnknown(service));
            Marshal.Release(service);
        }

        [Fact]
        public void Remove_TakesTheFolderAndItsDevicesOut_AndClosesTheirPages()
        {
            var form = new Form1();
            TreeViewControl tree = Tree(form);
            tree.AddNode(NewFolder("Office"), 2);
            tree.AddNode(NewDevice("127.0.0.1", "Desk"), 1);
            tree.SelectedNode = null;
            tree.AddNode(NewDevice("127.0.0.2", "Gate"), 1);
            form.OpenPage(tree.Nodes[0].Nodes[0].Nodes[0]);
            form.OpenPage(tree.Nodes[0].Nodes[1]);
            // Reloading replaces the Device objects in the nodes, so the pages must now be found
            // by address and port.
            tree.load();

            // Removing the folder also closes its device's page and drops its record, leaving Gate
            // alone at the root.
            Modal.ClickMenu(tree, tree.Nodes[0].Nodes[0], "Remove", answer => answer.DialogResult = DialogResult.OK);

            Assert.Equal("Gate", Pages(form).TabPages[0].Text);
            Assert.Equal(1, Pages(form).TabCount);
            Assert.Equal("Gate", tree.Nodes[0].Nodes[0].Text);
            Assert.Single(tree.Nodes[0].Nodes);
            Device saved = Assert.Single(tree.GetRecordDevices());
            Assert.Equal("1-0", saved.level);

            // Cancelling the confirmation keeps the record.
            Modal.ClickMenu(tree, tree.Nodes[0].Nodes[0], "Remove", answer => answer.DialogResult = DialogResult.Cancel);
            Assert.Single(tree.GetRecordDevices());
        }

        [Fact]
        public void Language_ChosenIsSaved_AndInForceAtTheNextStart()
        {
            var form = new Form1();
            // Index 2 is the third language; the change handler saves it and renames the root.
            Modal.Find<ComboBox>(form, "comboBoxLanguage").SelectedIndex = 2;
            Assert.Equal("书签", Tree(form).Nodes[0].Text);

            // The second form starts with the saved index, and a context menu built afterwards is
            // already in that language.
            form = new Form1();
            Assert.Equal(2, Modal.Find<ComboBox>(form, "comboBoxLanguage").SelectedIndex);
            TreeViewControl tree = Tree(form);
            Assert.Equal("书签", tree.Nodes[0].Text);
            tree.SelectedNode = tree.Nodes[0];
            tree.CreateContextMenu();
            Assert.Equal("新增设备", tree.ContextMenu.MenuItems[0].Text);
        }

        [Fact]
        public void GetRecordDevices_GivesEachSavedDeviceOnce()
        {
            TreeViewControl tree = Tree(new Form1());
            tree.AddNode(NewDevice("127.0.0.1", "A"), 1);
            tree.SelectedNode = null;
            tree.AddNode(NewDevice("127.0.0.2", "B"), 1);

            // A first call is made so the check shows that repeated calls do not add duplicates.
            tree.GetRecordDevices();
            List<Device> devices = tree.GetRecordDevices();
            Assert.Equal(new[] { "A", "B" }, devices.ConvertAll(d => d.Alias).ToArray());
        }
    }
}
