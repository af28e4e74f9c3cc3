/*
 * Stores UI preferences and per-device connection details in an INI file under the user's
 * application-data folder, using the Win32 private-profile functions. The constructor creates that
 * folder if it is missing and shows any error in a message box. Each getter and setter then builds
 * the file path from dataPath plus fileName. Preferences live in a Base section, and each device
 * has its own section with Address, Port, Username, Password and Alias keys. Getters read into a
 * 255-character buffer and return a default when the key is absent.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using System.IO;
using System.Security.Cryptography;

namespace Web_Client
{
    public class ConfigIni
    {

        [DllImport("kernel32", CharSet = CharSet.Unicode)]
        private static extern long WritePrivateProfileString(string section, string key, string val, string filePath);

        [DllImport("kernel32", CharSet = CharSet.Unicode)]
        private static extern int GetPrivateProfileString(string section, string key, string def, 
            System.Text.StringBuilder retVal, int size, string filePath);

        /// <summary>
        /// Ends with a backslash, so appending fileName gives the full path of the INI file.
        /// </summary>
        public string dataPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\WEB Client\";

        public string fileName = "config.ini";

        public ConfigIni()
        {
            try
            {
                if (!Directory.Exists(dataPath))
                {
                    System.IO.Directory.CreateDirectory(dataPath);
                }
            }
            catch (System.Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
        }

        public void SetLanguage(string Value)
        {
            WritePrivateProfileString("Base", "Language", Value, dataPath + fileName);
        }

        public string GetLanguage()
        {
            System.Text.StringBuilder _ret = new System.Text.StringBuilder(255);
            // The profile functions match section names without regard to case, so "base" finds
            // the Base section that the setter writes.
            GetPrivateProfileString("base", "Language", "0", _ret, 255, dataPath + fileName);
            return _ret.ToString();
        }

        public void SetCollapse(string Value)
        {
            WritePrivateProfileString("Base", "Collapse", Value, dataPath + fileName);
        }

        public void SetCollapseV(string Value)
        {
            WritePrivateProfileString("Base", "CollapseV", Value, dataPath + fileName);
        }

        public string GetCollapse()
        {
            System.Text.StringBuilder _ret = new System.Text.StringBuilder(255);
            GetPrivateProfileString("base", "Collapse", "0", _ret, 255, dataPath + fileName);
            return _ret.ToString();
        }

        public string GetCollapseV()
        {
            System.Text.StringBuilder _ret = new System.Text.StringBuilder(255);
            GetPrivateProfileString("base", "CollapseV", "0", _ret, 255, dataPath + fileName);
            return _ret.ToString();
        }

        // CyranexPlayer
        public void SetCyranexPlayer(bool Value)
        {
            WritePrivateProfileString("Base", "CyranexPlayer", Value ? "1" : "0", dataPath + fileName);
        }

        public bool IsCyranexPlayer()
        {
            System.Text.StringBuilder _ret = new System.Text.StringBuilder(255);
            GetPrivateProfileString("Base", "CyranexPlayer", "0", _ret, 255, dataPath + fileName);
            // Only the exact text "1" counts as true; a missing key returns the default "0", which
            // gives false.
            return _ret.ToString() == "1" ? true : false;
        }

        public void DelDevicInfo(string Section)
        {
            // A null key removes the whole named section and every key in it.
            WritePrivateProfileString(Section, null, null, dataPath + fileName);
        }

        public void SetDevicInfo(string Section, string Address, string Port, string Username, string Password, string Alias)
        {
            WritePrivateProfileString(Section, "Address", Address, dataPath + fileName);
            WritePrivateProfileString(Section, "Port", Port, dataPath + fileName);
            WritePrivateProfileString(Section, "Username", Username, dataPath + fileName);
            // The password is written as Base64 of its UTF-8 bytes, so "abc" is stored as "YWJj";
            // GetDevicInfo reverses this.
            WritePrivateProfileString(Section, "Password", Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(Password)), dataPath + fileName);
            WritePrivateProfileString(Section, "Alias", Alias, dataPath + fileName);
        }

        public void GetDevicInfo(string Section, out string Address, out string Port, out string Username, out string Password, out string Alias)
        {
            // This one buffer is reused for every key; each call replaces its contents, and any
            // value longer than 254 characters comes back cut short.
            System.Text.StringBuilder _ret = new System.Text.StringBuilder(255);
            // An absent section or key gives "###" here instead of an empty string.
            GetPrivateProfileString(Section, "Address", "###", _ret, 255, dataPath + fileName);
            Address = _ret.ToString();
            GetPrivateProfileString(Section, "Port", "", _ret, 255, dataPath + fileName);
            Port = _ret.ToString();
            GetPrivateProfileString(Section, "Username", "", _ret, 255, dataPath + fileName);
            Username = _ret.ToString();
            GetPrivateProfileString(Section, "Password", "", _ret, 255, dataPath + fileName);
            // An empty stored value stays empty. Otherwise the text is Base64-decoded, and text
            // that is not valid Base64 makes FromBase64String throw a FormatException.
            Password = _ret.Length > 0 ? System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(_ret.ToString())) : "";
            GetPrivateProfileString(Section, "Alias", "", _ret, 255, dataPath + fileName);
            Alias = _ret.ToString();

        }
    }
}
