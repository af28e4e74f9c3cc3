/*
 * Tests the bookmark store and the settings store by writing through one instance and reading back
 * through a new one, so each check reflects what reached disk. The base class gives every test an
 * empty config folder, so each starts with no bookmarks and default settings. Bookmark tests cover
 * a full round trip, reading an older key layout, and indexed insert, overwrite, delete and
 * duplicate lookup. The settings test covers language, collapse flags, player choice and
 * per-device entries.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Xunit;

namespace Web_Client.Tests
{
    public class StoreTests : FreshConfig
    {
        /// <summary>
        /// A new BookMarkIni is built each time, so the result comes from the file and not from
        /// another instance's memory; the list is initialised before the record is copied into it.
        /// </summary>
        private static List<Device> Saved()
        {
            var store = new BookMarkIni();
            store.DeviceItemsListInit();
            var devices = new List<Device>();
            store.GetDeviceItemsRecord(devices);
            return devices;
        }

        [Fact]
        public void Bookmarks_ComeBackWithEveryField_AndOldKeysAreRead()
        {
            // The password holds '=' and the alias is non-ASCII, so both must survive the
            // key=value file unchanged.
            var folder = new Device { Address = "0.0.0.0:80", Port = "80", Username = "admin", Password = "", Alias = "Office", level = "1-0", parant = "0-0", type = 2 };
            var camera = new Device { Address = "127.0.0.1", Port = "8080", Username = "root", Password = "pa=ss", Alias = "門口", level = "2-0", parant = "1-0", type = 1 };
            new BookMarkIni().RefreshDeviceItemRecord(new List<Device> { folder, camera });

            List<Device> devices = Saved();
            Assert.Equal(2, devices.Count);
            Device read = devices[1];
            Assert.Equal(new[] { "127.0.0.1", "8080", "root", "pa=ss", "門口", "2-0", "1-0" },
                new[] { read.Address, read.Port, read.Username, read.Password, read.Alias, read.level, read.parant });
            Assert.Equal(1, read.type);
            Assert.Equal(2, devices[0].type);

            // Older files use WebAddress, PortNumber and similar keys and have no level, parent or
            // type; the reader must still load them, leaving parent empty and type at 1.
            File.WriteAllText(BookmarkFile, "[0]\nWebAddress=127.0.0.2\nPortNumber=81\nUserName=guest\nUserPassword=secret\nUserAlias=Old\n");
            read = Saved()[0];
            Assert.Equal(new[] { "127.0.0.2", "81", "guest", "secret", "Old", "" },
                new[] { read.Address, read.Port, read.Username, read.Password, read.Alias, read.parant });
            Assert.Equal(1, read.type);
        }

        [Fact]
        public void Bookmarks_WriteInsertModifyDelete_AndFindDuplicates()
        {
            var store = new BookMarkIni();
            store.WriteData("127.0.0.1", "80", "admin", "admin", "A", "1-0", "0-0", 1);
            store.WriteData("127.0.0.2", "80", "admin", "admin", "B", "1-1", "0-0", 1);
            // Overwrites index 1, so B is replaced by C; inserting D at 0 then gives D, A, C,
            // which is why C is found at 2 and B at -1.
            store.WriteData(1, "127.0.0.3", "81", "admin", "admin", "C", "2-0", "1-0", 2);
            store.InsertDeviceItem(0, "127.0.0.4", "80", "admin", "admin", "D", "1-0", "0-0", 1);

            Assert.True(store.CheckDuplicatedDeviceItem(new Device { Address = "127.0.0.3", Port = "81", Username = "admin", Password = "admin" }));
            // Matching includes the password, so a different password is not a duplicate.
            Assert.False(store.CheckDuplicatedDeviceItem(new Device { Address = "127.0.0.3", Port = "81", Username = "admin", Password = "other" }));
            Assert.Equal(2, store.CheckGetDuplicatedDeviceItem("127.0.0.3", "81", "admin", "admin", ""));
            Assert.Equal(-1, store.CheckGetDuplicatedDeviceItem("127.0.0.2", "80", "admin", "admin", ""));

            // Removing D must leave A then C, with their levels, parents and types intact.
            store.DeleteDeviceItem(0);
            List<Device> saved = Saved();
            Assert.Equal(new[] { "A", "1-0", "0-0", "C", "2-0", "1-0" },
                new[] { saved[0].Alias, saved[0].level, saved[0].parant, saved[1].Alias, saved[1].level, saved[1].parant });
            Assert.Equal(new[] { 1, 2 }, new[] { saved[0].type, saved[1].type });
        }

        [Fact]
        public void Settings_AreKeptInConfigIni()
        {
            var config = new ConfigIni();
            // The config folder is new, so the language falls back to its default "0".
            Assert.Equal("0", config.GetLanguage());
            config.SetLanguage("2");
            config.SetCollapse("1");
            config.SetCollapseV("3");
            config.SetCyranexPlayer(true);
            config.SetDevicInfo("Cam", "127.0.0.1", "8080", "admin", "pässword", "Gate");

            // Rebuilt so the values below are read back from config.ini.
            config = new ConfigIni();
            Assert.Equal("2", config.GetLanguage());
            Assert.Equal("1", config.GetCollapse());
            Assert.Equal("3", config.GetCollapseV());
            Assert.True(config.IsCyranexPlayer());
            string address, port, user, password, alias;
            config.GetDevicInfo("Cam", out address, out port, out user, out password, out alias);
            Assert.Equal(new[] { "127.0.0.1", "8080", "admin", "pässword", "Gate" }, new[] { address, port, user, password, alias });
            string file = File.ReadAllText(Path.Combine(Environment.GetEnvironmentVariable("XDG_CONFIG_HOME"), "WEB Client", "config.ini"));
            // The password is kept on disk as Base64 of its UTF-8 bytes, not as plain text.
            Assert.Contains("Password=" + Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes("pässword")), file);

            config.DelDevicInfo("Cam");
            config.GetDevicInfo("Cam", out address, out port, out user, out password, out alias);
            // A deleted device reads back as "###", while other settings stay as set.
            Assert.Equal("###", address);
            Assert.Equal("2", config.GetLanguage());
        }
    }
}
