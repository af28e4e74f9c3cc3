/*
 * Shows saved devices and folders as a tree and keeps it in step with a DataTable and a
 * BookMarkIni store. load reads the stored records and turns each into a row of ID, PID and Device
 * beneath a root row "0-0". It then builds nodes recursively by matching each row's PID to a
 * parent node's Name, and every node's Name is set to its row's ID. Context-menu actions change
 * the table and the nodes together, then RefreshBookMarkIni writes all non-root rows back to the
 * store. SetLanguage must be called before load, and SetForm before any delete.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Web_Client.interfaceBase;

namespace Web_Client
{
    public class TreeViewControl : TreeView
    {
        /// <summary>
        /// Set through SetLanguage. GetTreeData, the context menu and every dialog read it.
        /// </summary>
        private Languages lang;
        private BookMarkIni bookmark;
        /// <summary>
        /// Created afresh by each GetTreeData call and refilled in place by GetRecordDevices. It
        /// stays null until load has run.
        /// </summary>
        private List<Device> deviceItemsList;
        /// <summary>
        /// One row per loaded record plus the root row. A node's Name equals its row's ID, which is
        /// how GetDataRow ties a node to its row.
        /// </summary>
        private DataTable dataTable;
        private Form1 parantForm;
        /// <summary>
        /// These positions must match the column order added in GetTreeData: ID 0, PID 1, Device 2.
        /// TextColIndex addresses the Device column.
        /// </summary>
        private int PIDColIndex = 1;
        private int TextColIndex = 2;
        private int IDColIndex = 0;

        public BookMarkIni GetUserDataRecorder()
        {
            return bookmark;
        }

        /// <summary>
        /// Returns the same list object each time, cleared and refilled from the store, so a
        /// reference kept from an earlier call changes on every call. The list is created by
        /// GetTreeData, so load must run first.
        /// </summary>
        public List<Device> GetRecordDevices()
        {
            deviceItemsList.Clear();
            bookmark.GetDeviceItemsRecord(deviceItemsList);
            return deviceItemsList;
        }

        public void SetLanguage(Languages language)
        {
            lang = language;
        }
        public void SetForm(Form1 form)
        {
            parantForm = form;
        }
        /// <summary>
        /// Images get indexes by insertion order: folder 0, cameraOn 1, cameraOff 2. Node code uses
        /// index 1 for devices and 0 for everything else, so the order of these Add calls decides
        /// each node type's icon.
        /// </summary>
        public TreeViewControl()
        {
            bookmark = new BookMarkIni();
            System.Windows.Forms.ImageList imageList = new ImageList();
            imageList.Images.Add("folder", Properties.Resources.Folder);
            imageList.Images.Add("cameraOn", Properties.Resources.camera_3);
            imageList.Images.Add("cameraOff", Properties.Resources.camera_4);
            this.ImageList = imageList;
            this.ImageIndex = 1;
        }
        public void load()
        {
            this.dataTable = GetTreeData();
            this.TreeBuild(this.dataTable);
            this.ExpandAll();
        }

        private void TreeBuild(DataTable dt)
        {
            this.Nodes.Clear();
            this.CreateNode(dt, null);
        }

        /// <summary>
        /// With no node, this returns the top-level rows, whose PID is empty. Otherwise it returns
        /// rows whose PID is the node's name, its ID, e.g. "(0-0)1-2" for the third child at level 1,
        /// or, as older files saved it, the node's "Level-Index", e.g. "1-2". Siblings' IDs differ
        /// only in their last number, so the shorter ID comes first: "1-2" before "1-10".
        /// </summary>
        private IEnumerable<DataRow> GetTreeNodes(DataTable dt, TreeNode node = null)
        {
            if (node == null)
            {
                return dt.AsEnumerable()
                    .Where(r => r.Field<string>(PIDColIndex) == string.Empty)
                    .OrderBy(r => r.Field<string>(IDColIndex).Length).ThenBy(r => r.Field<string>(IDColIndex));
            }
            // The fallback form uses the node's current Level and Index. It therefore matches only
            // while the node still sits at the position that its children's stored PID recorded.
            string parant = string.Format("{0}-{1}", node.Level, node.Index);
            return dt.AsEnumerable().Where(r => r.Field<string>(PIDColIndex) == node.Name || r.Field<string>(PIDColIndex) == parant)
                   .OrderBy(r => r.Field<string>(IDColIndex).Length).ThenBy(r => r.Field<string>(IDColIndex));
        }

        /// <summary>
        /// Works depth first: each matched row becomes a node named by the row's ID, and that
        /// node's own children are found by recursing on it. PIDs must form a tree; a row that
        /// matches as its own descendant would keep this recursion going until the stack runs out.
        /// </summary>
        private void CreateNode(DataTable dt, TreeNode node = null)
        {
            IEnumerable<DataRow> rows = this.GetTreeNodes(dt, node);
            TreeNode newNode;
            foreach (DataRow row in rows)
            {
                newNode = new TreeNode();
                newNode.Name = row.Field<string>(IDColIndex);
                Device dev = row.Field<Device>(TextColIndex);
                newNode.Text = (dev.Alias != string.Empty) ? dev.Alias : dev.Address + ":" + dev.Port;
                // Icon 1 (cameraOn) marks devices; folders and the root get 0 (folder).
                newNode.ImageIndex = (dev.type == enumType.NODETYPE_DEVICE)?1:0;
                newNode.SelectedImageIndex =(dev.type == enumType.NODETYPE_DEVICE)?1:0;
                if (node == null)
                    this.Nodes.Add(newNode);
                else
                    node.Nodes.Add(newNode);

                this.CreateNode(dt, newNode);
            }
        }

        /// <summary>
        /// Adds the root row first, with ID "0-0", an empty PID and the language's bookmark text as
        /// label; it is never saved. Each stored record then gets its level as ID when it has no
        /// parent, or "(parent)level" otherwise. For example, level "1-2" under parent "0-0" gives
        /// "(0-0)1-2".
        /// </summary>
        private DataTable GetTreeData()
        {
            deviceItemsList = new List<Device>();
            bookmark.DeviceItemsListInit();
            bookmark.GetDeviceItemsRecord(deviceItemsList);

            DataTable dt = new DataTable();
            dt.Columns.Add("ID", typeof(string));
            dt.Columns.Add("PID", typeof(string));
            dt.Columns.Add("Device", typeof(Device));

            int emptyIdCount = 0;
            string level = "0-0";
            Device dev = new Device();
            dev.Init();
            dev.Address = "0.0.0.0:80";
            dev.level = level;
            dev.parant = string.Empty;
            dev.type = enumType.NODETYPE_ROOT;
            dev.Alias = lang.bookmarkGroupBoxStr;
            dt.Rows.Add(new object[] { dev.level, dev.parant, dev });

            foreach (Device deviceItem in deviceItemsList)
            {
                string level2 = deviceItem.level;
                string parant = deviceItem.parant;
                string id = (parant == string.Empty) ? level2 : ("(" + parant + ")" + level2);
                // A record with neither level nor parent gets a synthetic top-level ID: the first
                // such record becomes "0-1", the next "0-2". Its PID stays empty, so it appears
                // beside the root rather than under it.
                if (id == string.Empty || id == null)
                {
                    emptyIdCount++;
                    id = "0-" + emptyIdCount.ToString();
                }
                dt.Rows.Add(new object[] { id, parant, deviceItem });
            }
            return dt;
        }

        /// <summary>
        /// The menu is rebuilt on each call from the selected node's Device type. The root and the
        /// default case offer the two add items, a device offers edit and remove, and a folder
        /// offers all four. When no row matches the selection, GetSelectDevice returns an
        /// uninitialised Device, and its type picks the case. The previous menu is disposed before
        /// the new one replaces it.
        /// </summary>
        public void CreateContextMenu()
        {
            int nodeType = -1;
            Device dev = GetSelectDevice(this.SelectedNode);
            nodeType = dev.type;

            ContextMenu menu = new ContextMenu();
            switch (nodeType)
            {
                case enumType.NODETYPE_ROOT:
                    menu.MenuItems.Add(lang.T_AddDevice, new EventHandler(AddNode));
                    menu.MenuItems.Add(lang.T_AddFolder, new EventHandler(AddFolderNode));
                    break;
                case enumType.NODETYPE_DEVICE:
                    menu.MenuItems.Add(lang.T_Edit, new EventHandler(EditNode));
                    menu.MenuItems.Add("-");
                    menu.MenuItems.Add(lang.T_Remove, new EventHandler(DeleteNode));
                    break;
                case enumType.NODETYPE_FOLDER:
                    menu.MenuItems.Add(lang.T_AddDevice, new EventHandler(AddNode));
                    menu.MenuItems.Add(lang.T_AddFolder, new EventHandler(AddFolderNode));
                    menu.MenuItems.Add("-");
                    menu.MenuItems.Add(lang.T_Edit, new EventHandler(EditNode));
                    menu.MenuItems.Add("-");
                    menu.MenuItems.Add(lang.T_Remove, new EventHandler(DeleteNode));
                    break;
                default:
                    menu.MenuItems.Add(lang.T_AddDevice, new EventHandler(AddNode));
                    menu.MenuItems.Add(lang.T_AddFolder, new EventHandler(AddFolderNode)); 
                    break;
            }
            if (this.ContextMenu != null)
                this.ContextMenu.Dispose();
            this.ContextMenu = menu;
        }

        /// <summary>
        /// Prefills port 80 and admin credentials. The duplicate check runs against the stored
        /// records, not the table. Both a duplicate and Cancel leave the tree unchanged.
        /// </summary>
        private void AddNode(object sender, EventArgs e)
        {
            Device newDev = new Device();
            newDev.Init();
            RecordDialog dialog = new RecordDialog();
            dialog.lang = lang;
            dialog.Text = lang.T_AddTitle;
            dialog.port = "80";
            dialog.user = "admin";
            dialog.pswd = "admin";
            DialogResult dialogResult = dialog.ShowDialog();
            dialog.Dispose();
            if (dialogResult == DialogResult.OK)
            {
                newDev.type = enumType.NODETYPE_DEVICE;
                newDev.Address = dialog.ip;
                newDev.Port = dialog.port;
                newDev.Username = dialog.user;
                newDev.Password = dialog.pswd;
                newDev.Alias = dialog.alias;
                if (this.IsNodeExist(newDev))
                {
                    MessageBox.Show(lang.addDataMsg); //新增資料失敗，資料已經存在
                    return;
                }
            }
            else
                return;

            AddNode(newDev, enumType.NODETYPE_DEVICE);
        }

        private void AddFolderNode(object sender, EventArgs e)
        {
            EditBox dialog = new EditBox();
            dialog.lang = lang;
            dialog.Text = lang.T_FolderTitle;
            DialogResult dialogResult = dialog.ShowDialog();
            dialog.Dispose();
            Device newDev = new Device();
            newDev.Init();
            if (dialogResult == DialogResult.OK)
            {
                newDev.type = enumType.NODETYPE_FOLDER;
                newDev.Alias = dialog.text;
                newDev.Address = "0.0.0.0:80";
            }
            else
                return;

            AddNode(newDev,enumType.NODETYPE_FOLDER);
        }

        /// <summary>
        /// Device rows open the record dialog prefilled from the row; any other row opens the name
        /// box. On OK, the changed Device is written back with SetField, the node's text is updated
        /// in place, and the whole table is saved.
        /// </summary>
        private void EditNode(object sender, EventArgs e)
        {
            if (this.SelectedNode == null)
                return;

            DataRow DR = this.GetDataRow(this.SelectedNode);
            if (DR == null)
                return;

            Device dev = DR.Field<Device>(TextColIndex);
            if (dev.type == enumType.NODETYPE_DEVICE)
            {
                RecordDialog dialog = new RecordDialog();
                dialog.lang = lang;
                dialog.Text = lang.T_EditTitle;
                dialog.ip = dev.Address;
                dialog.port = dev.Port;
                dialog.user = dev.Username;
                dialog.pswd = dev.Password;
                dialog.alias = dev.Alias;
                DialogResult dialogResult = dialog.ShowDialog();
                dialog.Dispose();
                if (dialogResult == DialogResult.OK)
                {
                    dev.Address = dialog.ip;
                    dev.Port = dialog.port;
                    dev.Username = dialog.user;
                    dev.Password = dialog.pswd;
                    dev.Alias = dialog.alias;
                    DR.SetField<Device>(TextColIndex, dev);
                    this.SelectedNode.Text = (dev.Alias != string.Empty) ? dev.Alias : dev.Address + ":" + dev.Port;
                    RefreshBookMarkIni();
                }
            }
            else
            {
                EditBox dialog = new EditBox();
                dialog.lang = lang;
                dialog.Text = lang.T_EditTitle;
                dialog.text = dev.Alias;
                DialogResult dialogResult = dialog.ShowDialog();
                dialog.Dispose();
                if (dialogResult == DialogResult.OK)
                {
                    dev.Alias = dialog.text;
                    DR.SetField<Device>(TextColIndex, dev);
                    // An empty name leaves the node's old text on screen while the row holds the
                    // empty alias. The next rebuild shows the Address:Port form instead.
                    if (!string.IsNullOrEmpty(dev.Alias))
                    {
                        this.SelectedNode.Text = dev.Alias;
                    }
                    // A root row's new alias is not stored, because RefreshBookMarkIni skips root
                    // rows; load relabels the root from the language text.
                    RefreshBookMarkIni();
                }
            }
        }

        /// <summary>
        /// After confirmation, the rows under the node and the node's own row leave the table, and
        /// their Devices are collected for the form's removePage. Rows further down are not
        /// collected here; they drop out when RefreshNode rebuilds the table, because their nodes
        /// left the tree with node.Remove.
        /// </summary>
        private void DeleteNode(object sender, EventArgs e)
        {
            if (MessageBox.Show(lang.removeDataMsg, lang.removeDataTitleMsg, MessageBoxButtons.OKCancel) != DialogResult.OK)
            {
                return;
            }

            if (this.SelectedNode == null)
                return;

            var node = this.SelectedNode;
            var parantNode = node.Parent;

            List<Device> deleteItem = new List<Device>();
            Device dev;
            // Only rows directly under the node are collected, because their PID names the node.
            var childten = this.GetTreeNodes(this.dataTable, node);
            foreach (var item in childten)
            {
                dev = item.Field<Device>(TextColIndex);
                deleteItem.Add(dev);
                this.dataTable.Rows.Remove(item);

            }
            // Must run before node.Remove. GetDataRow searches through node.Parent, which Remove
            // clears, and the lookup would then search the top-level rows instead.
            var parant = this.GetDataRow(node);
            if (parant != null)
            {
                dev = parant.Field<Device>(TextColIndex);
                deleteItem.Add(dev);
                this.dataTable.Rows.Remove(parant);
            }
            node.Remove();
            RefreshNode();

            if (parantNode != null)
            {
                parantNode.ExpandAll();
            }

            foreach (var d in deleteItem)
            {
                parantForm.removePage(d);
            }
        }

        /// <summary>
        /// Adds under the selected node, or under the first top-level node (the root after load)
        /// when nothing is selected. ID and Name come from the new node's position: the third child
        /// of root "0-0" gets level "1-2" and ID "(0-0)1-2". The icon follows dev.type as passed
        /// in, and pType then sets the stored type. The table is saved and the new node is
        /// selected.
        /// </summary>
        public void AddNode(Device dev, int pType = enumType.NODETYPE_DEVICE)
        {
            TreeNodeCollection nodes;
            if (this.SelectedNode == null)
                nodes = this.Nodes[0].Nodes;
            else 
                nodes = this.SelectedNode.Nodes;
                
            TreeNode newChildNode = new TreeNode();
            newChildNode.Text = (dev.Alias != string.Empty)? dev.Alias:dev.Address + ":"+dev.Port;
            newChildNode.ImageIndex = (dev.type == enumType.NODETYPE_DEVICE)?1:0;
            newChildNode.SelectedImageIndex =(dev.type == enumType.NODETYPE_DEVICE)?1:0;
            nodes.Add(newChildNode);

            string parant = (newChildNode.Parent == null) ? string.Empty : newChildNode.Parent.Name;
            string id = (parant == string.Empty) ? string.Format("{0}-{1}", newChildNode.Level, newChildNode.Index) : string.Format("({0}){1}-{2}", parant, newChildNode.Level, newChildNode.Index);
            dev.level = string.Format("{0}-{1}", newChildNode.Level, newChildNode.Index);
            dev.parant = parant;
            newChildNode.Name = (dev.parant != string.Empty) ? ("(" + dev.parant + ")" + dev.level) : (dev.level ?? "");
            dev.type = pType;
            this.dataTable.Rows.Add(new object[] { id, parant, dev });
            RefreshBookMarkIni();
            this.SelectedNode = newChildNode;
        }

        /// <summary>
        /// Renumbers every ID from the current tree. Rows are copied into a table with the same
        /// columns, dataTable is emptied, and ReFreshTreeData refills it in tree order from each
        /// node's present Level and Index, so gaps close. After deleting the second of three
        /// children of "0-0", the row "(0-0)1-2" comes back as "(0-0)1-1". The result is saved, and
        /// load then rebuilds the tree from the store.
        /// </summary>
        public void RefreshNode()
        {
            //copy dataTable
            DataTable copyTable = new DataTable();
            foreach (DataColumn dc in dataTable.Columns)
            {
                copyTable.Columns.Add(dc.ColumnName, dc.DataType);
            }

            foreach (var item in dataTable.Select())
            {
                var id = item.Field<string>(IDColIndex);
                var pid = item.Field<string>(PIDColIndex);
                Device dev = item.Field<Device>(TextColIndex);
                copyTable.Rows.Add(new object[] { id, pid, dev });
            }
            dataTable.Rows.Clear();

            ReFreshTreeData(copyTable);
            RefreshBookMarkIni();
            load();
        }
        /// <summary>
        /// Finds each node's row in the copy by the node's old Name. It renames the node to the new
        /// ID before recursing, so the children's PID uses the new name. A node with no matching
        /// row is skipped together with its subtree.
        /// </summary>
        private void ReFreshTreeData(DataTable table, TreeNode node = null)
        {
            var children_nodes = (node == null) ? this.Nodes : node.Nodes;
            foreach (TreeNode childNode in children_nodes)
            {
                DataRow row = GetDataRow(childNode.Name, table);
                if (row != null)
                {
                    Device dev = row.Field<Device>(TextColIndex);

                    string parant = (childNode.Parent == null) ? string.Empty : childNode.Parent.Name;
                    string id = (childNode.Parent == null) ? string.Format("{0}-{1}", childNode.Level, childNode.Index) : string.Format("({0}){1}-{2}", parant, childNode.Level, childNode.Index);
                    dev.level = string.Format("{0}-{1}", childNode.Level, childNode.Index);
                    dev.parant = parant;
                    childNode.Name = id;
                    dataTable.Rows.Add(new object[] { id, parant, dev });

                    ReFreshTreeData(table, childNode);
                }
            }
        }

        /// <summary>
        /// Searches only the rows that GetTreeNodes lists under the node's parent, or the top-level
        /// rows for a top-level node. It returns the row whose ID equals the node's Name, or null.
        /// A row whose PID does not match that parent is not found, even when its ID matches.
        /// </summary>
        public DataRow GetDataRow(TreeNode node,DataTable table = null)
        {
            if (node == null)
            { return null; }

            if (table == null)
            { table = dataTable; }

            var sampleNode = node.Parent;
            var nodes = this.GetTreeNodes(table, sampleNode);
            foreach (var item in nodes)
            {
                var id = item.Field<string>(IDColIndex);
                if (node.Name.CompareTo(id) == 0)
                {
                    return item;
                }
            }
            return null;
        }

        /// <summary>
        /// Scans every row regardless of PID; the first row whose ID equals name wins.
        /// </summary>
        public DataRow GetDataRow(string name, DataTable table = null)
        {
            if (table == null)
            { table = dataTable; }

            foreach (DataRow dr in table.Rows)
            {
                string id = dr.Field<string>(IDColIndex);
                if (name.CompareTo(id) == 0)
                {
                    return dr;
                }
            }
            return null;
        }

        public bool IsNodeExist(Device dev)
        {
            return bookmark.CheckDuplicatedDeviceItem(dev);
        }

        /// <summary>
        /// When the node has no row, including when nothing is selected, this returns a new Device
        /// on which Init has not been called.
        /// </summary>
        public Device GetSelectDevice(TreeNode node = null)
        {
            TreeNode node1 = (node == null) ? this.SelectedNode : node;
            DataRow dr = GetDataRow(node1);
            
            if (dr != null)
                return dr.Field<Device>(TextColIndex);
            else
                return new Device();
        }

        /// <summary>
        /// Replaces the stored records with all non-root rows in table order, then calls
        /// DeviceItemsListInit, as GetTreeData does before reading.
        /// </summary>
        public void RefreshBookMarkIni()
        {
            List<Device> list = new List<Device>();

            var drs = dataTable.Rows;
            foreach (DataRow dr in drs)
            {
                Device dev = dr.Field<Device>(TextColIndex);
                if (dev.type != enumType.NODETYPE_ROOT) { list.Add(dev); }
            }
            bookmark.RefreshDeviceItemRecord(list);
            bookmark.DeviceItemsListInit();
        }
    }
}
