/*
 * Holds one device node's connection settings and its own browser control. Init marks the node as
 * a device type, clears every text field and bFirst, and creates a new WebBrowser docked to fill
 * its container.
 */
using System.Windows.Forms;
using Web_Client.interfaceBase;

public class Device
{
    public int type;
    public string level;
    public string parant;
    public string Address, Port, Username, Password, Alias;
    public bool bFirst;

    public WebBrowser webBrowser;

    public void Init()
    {
        type = enumType.NODETYPE_DEVICE;

        Address = string.Empty;
        Port = string.Empty;
        Username = string.Empty;
        Password = string.Empty;
        Alias = string.Empty;
        level = string.Empty;
        parant = string.Empty;
        bFirst = false;

        webBrowser = new WebBrowser();
        webBrowser.Dock = DockStyle.Fill;

    }
}
