/*
 * Keeps a list of bookmarked devices in memory and mirrors it into an INI file in the user's
 * application data folder, with one section per device named by its list index ("0", "1", ...).
 * DeviceItemsListInit loads the list by calling ReadData on sections 0, 1, 2, ... until one has no
 * address. The edit methods change only the list, and the write methods push changes to the file
 * through the Win32 profile-string functions. Loading stops at the first missing section, so a
 * removal has to be followed by RefreshDeviceItemRecord, which rewrites the file with contiguous
 * section numbers.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.InteropServices;
using System.IO;
using System.Windows.Forms;
using Web_Client.interfaceBase;

namespace Web_Client
{
    public class BookMarkIni
    {
        /// <summary>
        /// Clears the scratch fields, builds the folder path and creates the folder if it is
        /// missing. If folder creation fails, the message is shown and the object is still
        /// constructed.
        /// </summary>
        public BookMarkIni()
        {
            webAddress = String.Empty;
            portNumber = String.Empty;
            userName = String.Empty;
            userPassword = String.Empty;
            userAlias = String.Empty;
            level = string.Empty;
            parant = string.Empty;
            type = enumType.NODETYPE_DEVICE;
            dataFolderPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "/WEB Client/";
            dataRecord = "bookmark.ini";
            sectionId = 0;

            deviceItems = new List<Device>();

            try
            {
                if (!(Directory.Exists(dataFolderPath)))
                {
                    Directory.CreateDirectory(dataFolderPath);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Appends three sample devices to the live list without clearing it, lists them, removes
        /// index 1, lists them again and shows both listings in one message box. On an empty list
        /// it reports Num: 3, then Num: 2 without b/b1. On a loaded list, index 1 is a real
        /// bookmark, and it is removed from memory only.
        /// </summary>
        public void TestDevice()
        {
            Device aDevice;
            string debugMsg = String.Empty;

            aDevice = new Device();
            aDevice.Address = "a";
            aDevice.Port = "a1";
            deviceItems.Add(aDevice);

            aDevice = new Device();
            aDevice.Address = "b";
            aDevice.Port = "b1";
            deviceItems.Add(aDevice);

            aDevice = new Device();
            aDevice.Address = "c";
            aDevice.Port = "c1";
            deviceItems.Add(aDevice);

            for (int i = 0; i < deviceItems.Count; i++)
            {
                string tmpString1 = deviceItems[i].Address;
                string tmpString2 = deviceItems[i].Port;

                debugMsg += "Address: " + tmpString1 + "; Port: " + tmpString2 + "\n";
            }

            debugMsg += "Num: " + deviceItems.Count.ToString() + "\n\n";

            debugMsg += "Delete item index 1\n\n";
            deviceItems.RemoveAt(1);

            for (int i = 0; i < deviceItems.Count; i++)
            {
                string tmpString1 = deviceItems[i].Address;
                string tmpString2 = deviceItems[i].Port;

                debugMsg += "Address: " + tmpString1 + "; Port: " + tmpString2 + "\n";
            }

            debugMsg += "Num: " + deviceItems.Count.ToString();

            MessageBox.Show(debugMsg);
        }

        public int GetMaxDeviceRecordNumber()
        {
            return MAX_DEVICE_RECORD_NUM;
        }

        public void DeviceItemsListInit()
        {
            deviceItems.Clear();

            sectionId = 0;
            while (true)
            {
                ReadData(sectionId, out webAddress, out portNumber, out userName, out userPassword, out userAlias, out level, out parant, out type);

                if (webAddress == "0.0.0.0")
                {
                    break;
                }
                else
                {
                    Device tmpDevice = new Device();
                    tmpDevice.Init();
                    tmpDevice.Address = webAddress;

                    tmpDevice.Port = portNumber;
                    tmpDevice.Username = userName;
                    tmpDevice.Password = userPassword;
                    tmpDevice.Alias = userAlias;
                    tmpDevice.level = level;
                    tmpDevice.parant = parant;
                    tmpDevice.type = type;
                    deviceItems.Add(tmpDevice);

                    sectionId++;
                }
            }
        }

        /// <summary>
        /// Appends every loaded item to the caller's list without clearing it, so a repeat call
        /// adds the items again.
        /// </summary>
        public void GetDeviceItemsRecord(List<Device> userDeviceItems)
        {
            for (int i = 0; i < deviceItems.Count; i++)
            {
                userDeviceItems.Add(deviceItems[i]);
            }
        }

        /// <summary>
        /// Returns -1 when the list is empty; both branches equal Count - 1.
        /// </summary>
        public int GetEndDeviceIndex()
        {
            if (deviceItems.Count >= 1)
            {
                return deviceItems.Count - 1;
            }
            else
            {
                return -1;
            }
        }

        /// <summary>
        /// True when some single item matches dev on all four of Address, Port, Username and
        /// Password. Alias, level, parant and type are ignored. The counter is reset after each
        /// item, so one item matching address and port and another matching name and password count
        /// as 2 each, never 4.
        /// </summary>
        public bool CheckDuplicatedDeviceItem(Device dev)
        {
            bool result = false;
            int count = 0;

            for (int i = 0; i < deviceItems.Count; i++)
            {
                if (deviceItems[i].Address == dev.Address)
                {
                    count++;
                }

                if (deviceItems[i].Port == dev.Port)
                {
                    count++;
                }

                if (deviceItems[i].Username == dev.Username)
                {
                    count++;
                }

                if (deviceItems[i].Password == dev.Password)
                {
                    count++;
                }

                result = (count >= 4) ?  true : false;
                if (result == true)
                {
                    break;
                }
                else
                {
                    count = 0;  //clear duplicate count int
                }
            }

            return result;
        }

        /// <summary>
        /// Create for Edit Device
        /// </summary>
        public int CheckGetDuplicatedDeviceItem(string address, string port, string name, string password, string alias)
        {
            int result = -1;    //list item index
            int count = 0;

            // Scans from the end, so when several items match, the highest index is returned;
            // alias is not compared. Returns -1 when nothing matches, including on an empty list.
            for (int i = deviceItems.Count - 1; i >= 0; i--)
            {
                if (deviceItems[i].Address == address)
                {
                    count++;
                }

                if (deviceItems[i].Port == port)
                {
                    count++;
                }

                if (deviceItems[i].Username == name)
                {
                    count++;
                }

                if (deviceItems[i].Password == password)
                {
                    count++;
                }

                result = (count >= 4) ? i : -1;
                if (result >= 0)    //check list item index
                {
                    break;  //return with duplicated item index
                }
                else
                {
                    count = 0;  //clear duplicate count int
                }
            }

            return result;
        }

        /// <summary>
        /// RemoveAt shifts later items down, so the whole file is rewritten to keep sections
        /// contiguous. Without the rewrite, deleting index 1 of three would leave sections 0 and 2,
        /// and the next load would stop after 0.
        /// </summary>
        public void DeleteDeviceItem(int targetItemIdex)
        {
            deviceItems.RemoveAt(targetItemIdex);
            RefreshDeviceItemRecord();
        }

        /// <summary>
        /// Changes only the list; the file stays as it is until a refresh or write.
        /// </summary>
        public void AddDeviceItem(string address, string port, string name, string password, string alias)
        {
            Device tmpDevice = new Device();
            tmpDevice.Address = address;
            tmpDevice.Port = port;
            tmpDevice.Username = name;
            tmpDevice.Password = password;
            tmpDevice.Alias = alias;

            deviceItems.Add(tmpDevice);
        }

        /// <summary>
        /// The index must be from 0 to Count, or List.Insert throws; later items shift up, and the
        /// file is not touched.
        /// </summary>
        public void InsertDeviceItem(int userSectionId, string address, string port, string name, string password, string alias,string level,string parant,int type)
        {
            Device tmpDevice = new Device();
            tmpDevice.Address = address;
            tmpDevice.Port = port;
            tmpDevice.Username = name;
            tmpDevice.Password = password;
            tmpDevice.Alias = alias;
            tmpDevice.level = level;
            tmpDevice.parant = parant;
            tmpDevice.type = type;

            deviceItems.Insert(userSectionId, tmpDevice);
        }

        /// <summary>
        /// Indexes at or past Count are ignored; a negative index passes this check and throws from
        /// the list indexer. level, parant and type are left for the caller to set.
        /// </summary>
        public void ModifyDeviceItem(int userSectionId, string address, string port, string name, string password, string alias)
        {
            if(userSectionId >= deviceItems.Count)
            {
                return;
            }
            Device tmpDevice = deviceItems[userSectionId];

            tmpDevice.Address = address;
            tmpDevice.Port = port;
            tmpDevice.Username = name;
            tmpDevice.Password = password;
            tmpDevice.Alias = alias;

            deviceItems[userSectionId] = tmpDevice;
        }

        public void RefreshDeviceItemRecord()
        {
            RefreshDeviceItemRecord(deviceItems);
        }

        /// <summary>
        /// The parameter shadows the field, so any list can be saved to this object's path. The
        /// file is deleted first so that sections beyond the new count don't survive; a failed
        /// delete is shown and the rewrite still goes ahead. Item i goes to section i, which keeps
        /// sections numbered 0 to Count-1 as the loader expects.
        /// </summary>
        public void RefreshDeviceItemRecord(List<Device> deviceItems)
        {
            try
            {
                File.Delete(dataFolderPath + dataRecord);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

            for (int i = 0; i < deviceItems.Count; i++)
            {
                BookMarkIni.WritePrivateProfileString(i.ToString(), "Address", deviceItems[i].Address, dataFolderPath + dataRecord);
                BookMarkIni.WritePrivateProfileString(i.ToString(), "Port", deviceItems[i].Port, dataFolderPath + dataRecord);
                BookMarkIni.WritePrivateProfileString(i.ToString(), "UserName", deviceItems[i].Username, dataFolderPath + dataRecord);
                BookMarkIni.WritePrivateProfileString(i.ToString(), "Password", deviceItems[i].Password, dataFolderPath + dataRecord);
                BookMarkIni.WritePrivateProfileString(i.ToString(), "Alias", deviceItems[i].Alias, dataFolderPath + dataRecord);
                BookMarkIni.WritePrivateProfileString(i.ToString(), "Level", deviceItems[i].level, dataFolderPath + dataRecord);
                BookMarkIni.WritePrivateProfileString(i.ToString(), "Parant", deviceItems[i].parant, dataFolderPath + dataRecord);
                BookMarkIni.WritePrivateProfileString(i.ToString(), "Type", Convert.ToString(deviceItems[i].type), dataFolderPath + dataRecord);

            }
        }

        /// <summary>
        /// Appends the device and writes only its new section, Count-1 after the append: with three
        /// items, the new one becomes section "3". This relies on the file already matching the
        /// list.
        /// </summary>
        public void WriteData(string address, string port, string name, string password, string alias, string level, string parant, int type)
        {
            InsertDeviceItem(deviceItems.Count, address, port, name, password, alias, level, parant, type);

            sectionId = deviceItems.Count - 1;  //create new section

            WritePrivateProfileString(sectionId.ToString(), "Address", address, dataFolderPath + dataRecord);
            WritePrivateProfileString(sectionId.ToString(), "Port", port, dataFolderPath + dataRecord);
            WritePrivateProfileString(sectionId.ToString(), "UserName", name, dataFolderPath + dataRecord);
            WritePrivateProfileString(sectionId.ToString(), "Password", password, dataFolderPath + dataRecord);
            WritePrivateProfileString(sectionId.ToString(), "Alias", alias, dataFolderPath + dataRecord);
            WritePrivateProfileString(sectionId.ToString(), "Level", level, dataFolderPath + dataRecord);
            WritePrivateProfileString(sectionId.ToString(), "Parant", parant, dataFolderPath + dataRecord);
            WritePrivateProfileString(sectionId.ToString(), "Type", Convert.ToString(type), dataFolderPath + dataRecord);
        }

        /// <summary>
        /// Updates an existing item and its section in place; indexes past the end return with no
        /// change. Each write replaces that key's value, and keys not written here stay in the
        /// section.
        /// </summary>
        public void WriteData(int userSectionId, string address, string port, string name, string password, string alias, string level, string parant, int type)
        {
            if(userSectionId > deviceItems.Count - 1)       //> deivceItems.count
            {
                return;
            }

            ModifyDeviceItem(userSectionId, address, port, name, password, alias);
            deviceItems[userSectionId].level = level;
            deviceItems[userSectionId].parant = parant;
            deviceItems[userSectionId].type = type;
            WritePrivateProfileString(userSectionId.ToString(), "Address", address, dataFolderPath + dataRecord);
            WritePrivateProfileString(userSectionId.ToString(), "Port", port, dataFolderPath + dataRecord);
            WritePrivateProfileString(userSectionId.ToString(), "UserName", name, dataFolderPath + dataRecord);
            WritePrivateProfileString(userSectionId.ToString(), "Password", password, dataFolderPath + dataRecord);
            WritePrivateProfileString(userSectionId.ToString(), "Alias", alias, dataFolderPath + dataRecord);
            WritePrivateProfileString(userSectionId.ToString(), "Level", level, dataFolderPath + dataRecord);
            WritePrivateProfileString(userSectionId.ToString(), "Parant", parant, dataFolderPath + dataRecord);
            WritePrivateProfileString(userSectionId.ToString(), "Type", Convert.ToString(type), dataFolderPath + dataRecord);
        }

        public void ReadData(int userSectionId, out string address, out string port, out string name, out string password, out string alias, out string level, out string parant, out int type)
        {
            StringBuilder readBuf = new StringBuilder(255);

            GetPrivateProfileString(userSectionId.ToString(), "Address", "", readBuf, 255, dataFolderPath + dataRecord);
            if(readBuf.ToString() == String.Empty)
            {
                GetPrivateProfileString(userSectionId.ToString(), "WebAddress", "0.0.0.0", readBuf, 255, dataFolderPath + dataRecord);
            }
            address = readBuf.ToString();
            GetPrivateProfileString(userSectionId.ToString(), "Port", "", readBuf, 255, dataFolderPath + dataRecord);
            if (readBuf.ToString() == String.Empty)
            {
                GetPrivateProfileString(userSectionId.ToString(), "PortNumber", "80", readBuf, 255, dataFolderPath + dataRecord);
            }
            port = readBuf.ToString();
            GetPrivateProfileString(userSectionId.ToString(), "UserName", "admin", readBuf, 255, dataFolderPath + dataRecord);
            name = readBuf.ToString();
            GetPrivateProfileString(userSectionId.ToString(), "Password", "", readBuf, 255, dataFolderPath + dataRecord);
            if (readBuf.ToString() == String.Empty)
            {
                GetPrivateProfileString(userSectionId.ToString(), "UserPassword", "", readBuf, 255, dataFolderPath + dataRecord);
            }
            password = readBuf.ToString();
            GetPrivateProfileString(userSectionId.ToString(), "Alias", "", readBuf, 255, dataFolderPath + dataRecord);
            if (readBuf.ToString() == String.Empty)
            {
                GetPrivateProfileString(userSectionId.ToString(), "UserAlias", "", readBuf, 255, dataFolderPath + dataRecord);
            }
            alias = readBuf.ToString();
            GetPrivateProfileString(userSectionId.ToString(), "Level", "", readBuf, 255, dataFolderPath + dataRecord);
            level = readBuf.ToString();
            GetPrivateProfileString(userSectionId.ToString(), "Parant", "", readBuf, 255, dataFolderPath + dataRecord);
            parant = readBuf.ToString();
            GetPrivateProfileString(userSectionId.ToString(), "Type", "1", readBuf, 255, dataFolderPath + dataRecord);
            type = Convert.ToInt32(readBuf.ToString());
        }


        public void GetUserDataPathString(out string pathString)
        {
            pathString = dataFolderPath + dataRecord;
        }
        /// <summary>
        /// Every later read and write uses the new file name, but the list is not reloaded; call
        /// DeviceItemsListInit for that.
        /// </summary>
        public void SetUserDataRecordName(string dataRecordName)
        {
            dataRecord = dataRecordName;
        }

        /// <summary>
        /// Unicode form of the Win32 call; it creates the file, section or key as needed and
        /// replaces an existing value.
        /// </summary>
        [DllImport("kernel32", CharSet = CharSet.Unicode)]
        private static extern long WritePrivateProfileString(string section, string key, string val, string filePath);

        /// <summary>
        /// Copies the key's value, or def when the key is absent, into retVal, with size counting
        /// the terminator.
        /// </summary>
        [DllImport("kernel32", CharSet = CharSet.Unicode)]
        private static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath);

        /// <summary>
        /// Scratch targets for the loader's out arguments; they hold the section read last.
        /// </summary>
        private string webAddress;
        private string portNumber;
        private string userName;
        private string userPassword;
        private string userAlias;
        private string level;
        private string parant;
        private int type;
        private string dataFolderPath;
        private string dataRecord;
        private int sectionId;

        /// <summary>
        /// List index i matches INI section i after a load or a full rewrite.
        /// </summary>
        private List<Device> deviceItems;

        private int MAX_DEVICE_RECORD_NUM = 100;
    }
        
}
