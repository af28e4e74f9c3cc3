/*
 * Ties together the bookmark tree, the language chooser and one tab per opened device, and answers
 * the embedded browser's login requests. The constructor applies the saved language index to a
 * single Languages object and hands that same object and the form to the tree before the tree
 * loads. OpenPage puts each device's own browser into a tab tagged with its Device, and
 * shownDevice follows the selected tab. Because the form is set as each browser's client site, the
 * browser can ask it through QueryService for IAuthenticate, and Authenticate returns the shown
 * device's username and password.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Web_Client.interfaceBase;

namespace Web_Client
{
    /// <summary>
    /// The main window: the bookmark tree and the language chooser on the left, one page for each
    /// opened device on the right. It is the browsers' client site, so that a page asking for a
    /// login is answered with the shown device's username and password.
    /// </summary>
    public partial class Form1 : Form, interfaceBase.IServiceProvider, IAuthenticate, IOleClientSite
    {
        /// <summary>
        /// HRESULTs handed back to COM callers: success, "not implemented", and
        /// INET_E_DEFAULT_ACTION, which tells the browser to fall back to its own default handling.
        /// </summary>
        private const int S_OK = 0;
        private const int E_NOTIMPL = unchecked((int)0x80004001);
        private const int INET_E_DEFAULT_ACTION = unchecked((int)0x800C0011);

        private ConfigIni config;
        private Languages lang;
        /// <summary>
        /// Device of the selected tab, which Authenticate reads; set by OpenPage and by tab
        /// selection, and null until a page has been opened.
        /// </summary>
        private Device shownDevice;

        public Form1()
        {
            InitializeComponent();
            config = new ConfigIni();
            lang = new Languages();
            // The saved language is a string that becomes the combo index, one of the three items
            // (0 to 2); a value outside that range makes the SelectedIndex assignment below throw.
            int langIndex = Convert.ToInt32(config.GetLanguage());
            lang.Change(langIndex);
            // The tree keeps a reference to this same Languages object, so later lang.Change calls
            // reach it without passing it again.
            treeView.SetLanguage(lang);
            treeView.SetForm(this);
            treeView.load();
            // The index is set before the handler is attached, so startup does not fire the
            // handler and write the language back to config.
            comboBoxLanguage.SelectedIndex = langIndex;
            comboBoxLanguage.SelectedIndexChanged += new EventHandler(comboBoxLanguage_SelectedIndexChanged);
            toolTip.SetToolTip(comboBoxLanguage, lang.TT_Language);
        }

        private void comboBoxLanguage_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only the tooltip and the root label are refreshed here; parts built later, such as
            // the context menu or a dialog's Load, read the changed strings when they are built.
            lang.Change(comboBoxLanguage.SelectedIndex);
            config.SetLanguage(comboBoxLanguage.SelectedIndex.ToString());
            toolTip.SetToolTip(comboBoxLanguage, lang.TT_Language);
            treeView.Nodes[0].Text = lang.bookmarkGroupBoxStr;
        }

        private void treeView_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right)
                return;
            // GetNodeAt gives null over empty space, so the menu is then built with no node
            // selected; selecting first makes the menu fit the node that was clicked.
            treeView.SelectedNode = treeView.GetNodeAt(e.X, e.Y);
            treeView.CreateContextMenu();
        }

        private void treeView_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            OpenPage(e.Node);
        }

        /// <summary>
        /// Opens the page of the node's device, or selects it when it is open. The root and
        /// folders open nothing.
        /// </summary>
        public void OpenPage(TreeNode node)
        {
            // Root and folder nodes map to records whose type is not NODETYPE_DEVICE, so they stop
            // here.
            Device dev = treeView.GetSelectDevice(node);
            if (dev.type != enumType.NODETYPE_DEVICE)
                return;

            TabPage page = FindPage(dev);
            if (page != null)
            {
                tabControl.SelectedTab = page;
                // The page's own Tag is used rather than dev, because after a tree reload dev is a
                // new object. It is set explicitly because selecting a tab that is already
                // selected raises no SelectedIndexChanged.
                shownDevice = (Device)page.Tag;
                return;
            }
            page = new TabPage(node.Text);
            page.Tag = dev;
            page.Controls.Add(dev.webBrowser);
            tabControl.TabPages.Add(page);
            tabControl.SelectedTab = page;
            shownDevice = dev;
            // The client site is set before Navigate, so a login request on the very first load
            // can already be answered.
            try
            {
                ((IOleObject)dev.webBrowser.ActiveXInstance).SetClientSite(this);
            }
            catch (NotSupportedException)
            {
                // Mono's browser has no ActiveX instance; its page opens without auto-login.
            }
            dev.webBrowser.Navigate("http://" + dev.Address + ":" + dev.Port + "/");
        }

        /// <summary>
        /// The tree makes new Device objects each time it reloads, so a page is found by the
        /// device's address and port.
        /// </summary>
        private TabPage FindPage(Device dev)
        {
            foreach (TabPage page in tabControl.TabPages)
            {
                Device pageDevice = (Device)page.Tag;
                // Address and Port are compared as strings, so "80" and "080" count as different
                // devices.
                if (pageDevice.Address == dev.Address && pageDevice.Port == dev.Port)
                    return page;
            }
            return null;
        }

        public void removePage(Device dev)
        {
            TabPage page = FindPage(dev);
            if (page != null)
            {
                // Disposing the page also disposes the browser control it contains.
                tabControl.TabPages.Remove(page);
                page.Dispose();
            }
        }

        private void tabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedTab is null once the last tab is gone; shownDevice then keeps the previous
            // device.
            if (tabControl.SelectedTab != null)
                shownDevice = (Device)tabControl.SelectedTab.Tag;
        }

        int interfaceBase.IServiceProvider.QueryService(ref Guid guidService, ref Guid riid, out IntPtr ppvObject)
        {
            // Only a request naming IAuthenticate as both the service and the interface is
            // answered. GetComInterfaceForObject returns a counted reference, which the caller
            // must release.
            if (guidService == typeof(IAuthenticate).GUID && riid == typeof(IAuthenticate).GUID)
            {
                ppvObject = Marshal.GetComInterfaceForObject(this, typeof(IAuthenticate));
                return S_OK;
            }
            ppvObject = IntPtr.Zero;
            return INET_E_DEFAULT_ACTION;
        }

        int IAuthenticate.Authenticate(ref IntPtr phwnd, ref IntPtr pszUsername, ref IntPtr pszPassword)
        {
            phwnd = IntPtr.Zero;
            // The strings are allocated in COM task memory for the caller to free. A zero window
            // handle is returned along with them.
            pszUsername = Marshal.StringToCoTaskMemUni(shownDevice.Username);
            pszPassword = Marshal.StringToCoTaskMemUni(shownDevice.Password);
            return S_OK;
        }

        /// <summary>
        /// Of the client site members, only ShowObject and OnShowWindow report success; the others
        /// return E_NOTIMPL and set their out pointers to null.
        /// </summary>
        int IOleClientSite.SaveObject() { return E_NOTIMPL; }
        int IOleClientSite.GetMoniker(uint dwAssign, uint dwWhichMoniker, out IntPtr ppmk) { ppmk = IntPtr.Zero; return E_NOTIMPL; }
        int IOleClientSite.GetContainer(out IntPtr ppContainer) { ppContainer = IntPtr.Zero; return E_NOTIMPL; }
        int IOleClientSite.ShowObject() { return S_OK; }
        int IOleClientSite.OnShowWindow(bool fShow) { return S_OK; }
        int IOleClientSite.RequestNewObjectLayout() { return E_NOTIMPL; }
    }
}
