/*
 * Holds every user-visible string of the client as public fields and fills them for one of three
 * languages at a time. Change(index) runs a single switch that overwrites each string field, then
 * records the index in langMode. Until Change has run, all string fields are null, so it must be
 * called before any form or control reads them. TreeViewControl, for instance, reads
 * bookmarkGroupBoxStr while building its tree and reads the menu labels whenever it builds a
 * context menu.
 */
namespace Web_Client
{
    /// <summary>
    /// Fields are read directly, not through a lookup. After a later Change call, a control shows
    /// the new language only where it reads the fields again; text already copied into a control
    /// keeps the old value.
    /// </summary>
    public class Languages
    {
        /// <summary>
        /// Index of the last language requested. The case labels below map 0 to English, 1 to
        /// Traditional Chinese and 2 to Simplified Chinese.
        /// </summary>
        public int langMode;

        /// <summary>
        /// Short labels. In cases 1 and 2, T_IP and T_Port are also reused inside ipSettingMsg and
        /// portSettingMsg, so their values feed those messages.
        /// </summary>
        public string T_IP;
        public string T_Port;
        public string T_User;
        public string T_Pswd;
        public string T_Alias;
        public string T_Connect;
        public string T_Warn;

        public string T_Remove;
        public string T_RemoveDev;

        /// <summary>
        /// Longer prompt texts. TT_User and TT_Alias contain an embedded newline, so they span two
        /// lines in any control that honours line breaks.
        /// </summary>
        public string TT_IP;
        public string TT_Port;
        public string TT_User;
        public string TT_Pswd;
        public string TT_Alias;
        public string TT_Connect;
        public string TT_Language;
        public string TT_Refresh;
        public string TT_Collapse;
        public string TT_RemoveDev;

        public string G_DeviceAddr;
        public string G_LoginInfo;

        public string M_NoDevicePrevPage;
        public string M_PageLimit;

        /// <summary>
        /// Texts for the device record form and its checks. Each is a complete sentence except
        /// maxDeviceNumMsg.
        /// </summary>
        public string addDataButtonStr;
        public string deleteDataButtonStr;
        public string aliasGroupBoxStr;
        public string bookmarkGroupBoxStr;
        public string addDataMsg;
        public string ipSettingMsg;
        public string portSettingMsg;
        public string removeDataTitleMsg;
        public string removeDataMsg;
        public string emptyDataMsg;
        /// <summary>
        /// Ends in ': ' with nothing after it, so whatever a caller appends follows the colon
        /// directly.
        /// </summary>
        public string maxDeviceNumMsg;

        /// <summary>
        /// Dialog titles and context-menu labels. TreeViewControl reads T_AddTitle, T_EditTitle,
        /// T_FolderTitle, T_AddDevice, T_AddFolder, T_Edit and T_Remove from this and the preceding
        /// groups.
        /// </summary>
        public string T_AddTitle;
        public string T_EditTitle;
        public string T_FolderTitle;
        public string T_Name;
        public string T_ButtonOK;
        public string T_ButtonCancel;

        public string T_AddDevice;
        public string T_AddFolder;
        public string T_Edit;

        public string T_NewFolder;
        public string T_NewDevice;

        public string M_FolderSpace;
        public string M_FileExit;

        public string T_ConnectWinLive;

        public string M_Connect_fail;

        /// <summary>
        /// Only forwards the index to FormateLanguage. The index is not range-checked, so any int
        /// is accepted.
        /// </summary>
        public void Change(int index)
        {
            FormateLanguage(index);
        }

        /// <summary>
        /// Each case assigns every string field, so switching from one language to another leaves
        /// no text from the previous one behind. An index with no matching case passes through the
        /// switch untouched. Every field then stays as it was, null if no earlier call matched,
        /// while langMode still takes the new value.
        /// </summary>
        private void FormateLanguage(int index)
        {
            switch (index)
            {
                // English uses literal texts throughout, including "Invalid IP" and "Invalid
                // Port". The other cases build those two messages from T_IP and T_Port instead.
                case 0: /* English */
                    this.T_IP = "IP";
                    this.T_Port = "Port";
                    this.T_User = "Username";
                    this.T_Pswd = "Password";
                    this.T_Alias = "Alias";
                    this.T_Connect = "Connect";
                    this.T_Remove = "Remove";
                    this.T_RemoveDev = "Remove Device";
                    this.T_Warn = "Warning";
                    this.G_DeviceAddr = "Device Address";
                    this.G_LoginInfo = "Login Info";

                    this.TT_IP = "Please enter IP, format xx.xx.xx.xx";
                    this.TT_Port = "Please enter Port";
                    this.TT_User = "Please enter Username,\nVDH-DK, IPCAM series devices support automatic login.";
                    this.TT_Pswd = "Please enter Password";
                    this.TT_Alias = "Please enter Alias,\nPage label display, if there is no input, use IP:Port";
                    this.TT_Connect = "Connect Devices Web Page";
                    this.TT_Language = "Choose display language.";
                    this.TT_Refresh = "Refresh";
                    this.TT_Collapse = "Collapse";
                    this.TT_RemoveDev = "Do you want to REMOVE the device?";
                    this.M_NoDevicePrevPage = "No device connected to the previous page.";
                    this.M_PageLimit = "Page reached limit.";
                    this.M_Connect_fail = "Device connection error, please check whether the connection information, account or password are correct";

                    this.addDataButtonStr = "Save";
                    this.deleteDataButtonStr = "Del";
                    this.addDataMsg = "Device item already exists";
                    this.ipSettingMsg = "Invalid IP";
                    this.portSettingMsg = "Invalid Port";
                    this.removeDataTitleMsg = "Delete device record";
                    this.removeDataMsg = "Do you want to delete this device record ?";
                    this.emptyDataMsg = "Device data input is not complete";
                    this.maxDeviceNumMsg = "Max number of device record is reached: ";
                    this.aliasGroupBoxStr = "Alias Setting";
                    this.bookmarkGroupBoxStr = "Bookmark";

                    this.T_AddTitle = "Add bookmack";
                    this.T_EditTitle = "Edit bookmark";
                    this.T_FolderTitle = "Add Folder";
                    this.T_Name = "Name";
                    this.T_ButtonOK = "OK";
                    this.T_ButtonCancel = "Cancel";
                    this.T_AddDevice = "add Device";
                    this.T_AddFolder = "add ner Folder";
                    this.T_NewDevice = "New Device";
                    this.T_NewFolder = "New Folder";
                    this.T_Edit = "edit";
                    this.M_FolderSpace = "Name cannot be blank";
                    this.M_FileExit = "File does not exist！";
                    this.T_ConnectWinLive = "Live View";
                    break;
                case 1: /* Chinese Traditional */
                    this.T_IP = "位址";
                    this.T_Port = "埠號";
                    this.T_User = "使用者";
                    this.T_Pswd = "密碼";
                    this.T_Alias = "別名";
                    this.T_Connect = "連線";
                    this.T_Remove = "移除";
                    this.T_RemoveDev = "移除設備";
                    this.T_Warn = "警告";
                    this.G_DeviceAddr = "設備位址";
                    this.G_LoginInfo = "登入資訊";

                    this.TT_IP = "請輸入網路位址, 格式 xx.xx.xx.xx";
                    this.TT_Port = "請輸入埠號";
                    this.TT_User = "請輸入使用者名稱,\nVDH-DK, IPCAM 系列設備可支援自動登入";
                    this.TT_Pswd = "請輸入密碼";
                    this.TT_Alias = "請輸入別名,\n頁面標籤顯示, 如果沒有輸入使用位址:埠號";
                    this.TT_Connect = "連接設備";
                    this.TT_Language = "選擇顯示語言";
                    this.TT_Refresh = "重新整理";
                    this.TT_Collapse = "摺疊";
                    this.TT_RemoveDev = "確定移除此設備?";
                    this.M_NoDevicePrevPage = "上個分頁未連接設備";
                    this.M_PageLimit = "分頁數量達到上限";
                    this.M_Connect_fail = "裝置連線錯誤，請檢查連線資訊、帳號或密碼是否正確";

                    this.addDataButtonStr = "儲存";
                    this.deleteDataButtonStr = "移除";
                    this.addDataMsg = "裝置資料已經存在";
                    // Built from T_IP and T_Port assigned earlier in this same case, so these two
                    // lines must stay below those assignments. Moved above them, they would pick
                    // up the previous language's label, or null on a first call, which
                    // concatenates as an empty string.
                    this.ipSettingMsg = "無效的" + this.T_IP;
                    this.portSettingMsg = "無效的" + this.T_Port;
                    this.removeDataTitleMsg = "刪除裝置紀錄";
                    this.removeDataMsg = "確定要刪除此裝置紀錄 ?";
                    this.emptyDataMsg = "裝置資料輸入不完整";
                    this.maxDeviceNumMsg = "裝置紀錄數量已達到上限: ";
                    this.aliasGroupBoxStr = "別名設定";
                    this.bookmarkGroupBoxStr = "書籤";

                    this.T_AddTitle = "加入書籤";
                    this.T_EditTitle = "編輯書籤";
                    this.T_FolderTitle = "加入資料夾";
                    this.T_Name = "名稱";
                    this.T_ButtonOK = "完成";
                    this.T_ButtonCancel = "取消";
                    this.T_AddDevice = "新增設備";
                    this.T_AddFolder = "新增資料夾";
                    this.T_NewDevice = "新設備";
                    this.T_NewFolder = "新資料夾";
                    this.T_Edit = "編輯";
                    this.M_FolderSpace = "資料夾名稱不可空白！";
                    this.M_FileExit = "檔案或路徑不存在！";
                    this.T_ConnectWinLive = "即時影像";
                    break;
                // Mirrors case 1 field for field, with simplified-script texts.
                case 2: /* Chinese Simple */
                    this.T_IP = "地址";
                    this.T_Port = "埠号";
                    this.T_User = "使用者";
                    this.T_Pswd = "密码";
                    this.T_Alias = "别名";
                    this.T_Connect = "连线";
                    this.T_Remove = "移除";
                    this.T_RemoveDev = "移除设备";
                    this.T_Warn = "警告";
                    this.G_DeviceAddr = "设备地址";
                    this.G_LoginInfo = "登入信息";

                    this.TT_IP = "请输入网络地址, 格式 xx.xx.xx.xx";
                    this.TT_Port = "请输入埠号";
                    this.TT_User = "请输入用户名称,\nVDH-DK, IPCAM 系列设备可支持自动登入";
                    this.TT_Pswd = "请输入密码";
                    this.TT_Alias = "请输入别名,\n页面卷标显示, 如果没有输入使用地址:埠号";
                    this.TT_Connect = "连接设备";
                    this.TT_Language = "选择显示语言";
                    this.TT_Refresh = "重新整理";
                    this.TT_Collapse = "折迭";
                    this.TT_RemoveDev = "确定移除此设备?";
                    this.M_NoDevicePrevPage = "上个分页未连接设备";
                    this.M_PageLimit = "分页数量达到上限";
                    this.M_Connect_fail = "装置连线错误，请检查连线资讯、帐号或密码是否正确";

                    this.addDataButtonStr = "储存";
                    this.deleteDataButtonStr = "移除";
                    this.addDataMsg = "装置数据已经存在";
                    // Same ordering rule as in case 1: this case's T_IP and T_Port must already be
                    // set.
                    this.ipSettingMsg = "无效的" + this.T_IP;
                    this.portSettingMsg = "无效的" + this.T_Port;
                    this.removeDataTitleMsg = "删除装置纪录";
                    this.removeDataMsg = "确定要删除此装置纪录 ?";
                    this.emptyDataMsg = "装置数据输入不完整";
                    this.maxDeviceNumMsg = "装置纪录数量已达到上限: ";
                    this.aliasGroupBoxStr = "别名设定";
                    this.bookmarkGroupBoxStr = "书签";

                    this.T_AddTitle = "加入书签";
                    this.T_EditTitle = "编辑书签";
                    this.T_FolderTitle = "加入文件夹";
                    this.T_Name = "名称";
                    this.T_ButtonOK = "完成";
                    this.T_ButtonCancel = "取消";
                    this.T_AddDevice = "新增设备";
                    this.T_AddFolder = "新增文件夹";
                    this.T_NewDevice = "新设备";
                    this.T_NewFolder = "新文件夹";
                    this.T_Edit = "编辑";
                    this.M_FolderSpace = "文件夹名称不可空白！";
                    this.M_FileExit = "档案或路径不存在！";
                    this.T_ConnectWinLive = "即时视频";
                    break;
            }
            this.langMode = index;
        }
    }
}
